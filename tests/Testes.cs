/*
 * xUnit tests drive the game's scripts through Jogo and the stub engine. Each test loads a scene
 * with Jogo.Carregar, sends commands, and checks the line Tela returns or the objects in
 * Engine.objects. Game time is frames over 60, so timing checks place an event between two frame
 * counts. The scripts and Engine keep static state, so tests run one at a time and the constructor
 * resets what Engine.Load leaves behind.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Testes
{
	/// <summary>
	/// xUnit makes a new instance for each test, so these resets run before every one.
	/// </summary>
	public Testes()
	{
		Time.timeScale = 1;
		Flecha.pontosjog = 0;
		PlayerRot.playerdireita1 = true;
		PlayerRot.playeresquerda1 = false;
		Input.axes.Clear();
	}

	/// <summary>
	/// ToList runs every command in order; a bare Last on the Select could evaluate only the last
	/// command.
	/// </summary>
	static string Jogar(params string[] comandos) => comandos.Select(Jogo.Comando).ToList().Last();
	static GameObject Alvo() => Engine.objects.Find(o => o.tag == "Alvo");
	static bool Tocando(string som) => Jogo.Achar(som).GetComponent<AudioSource>().isPlaying;
	static float Angulo(string nome) => Jogo.Achar(nome).transform.rotation.eulerAngles.z;

	[Fact]
	public void JogarMostraAsDificuldades()
	{
		Jogo.Carregar("MenuPrincipal");
		Assert.DoesNotContain("CliqueFACIL", Jogo.Comando("1"));
		// The difficulty buttons, hidden after the first frame, now show in the order of Jogo's
		// button array.
		Assert.EndsWith("botões: JOGAR CliqueFACIL CliqueMEDIO CliqueDIFICIL INFOS MANUAL", Jogo.Comando("JOGAR"));
		Assert.True(Tocando("botão1"));
	}

	[Theory]
	[InlineData("CliqueFACIL", "JogoF", "FACIL", "♥♥♥♥♥")]
	[InlineData("CliqueMEDIO", "JogoM", "MEDIO", "♥♥♥")]
	[InlineData("CliqueDIFICIL", "JogoD", "DIFICIL", "♥♥")]
	public void DificuldadeCarregaOJogo(string botão, string cena, string dificuldade, string corações)
	{
		Jogo.Carregar("MenuPrincipal");
		Assert.StartsWith(cena + " | Pontos: 0 | botões: PAUSE | corações " + corações + " |", Jogar("JOGAR", botão));
		Assert.Equal(dificuldade, Menu.dificuldaderecebida);
	}

	[Fact]
	public void InfosManualEVoltar()
	{
		Jogo.Carregar("MenuPrincipal");
		Assert.StartsWith("Infos |", Jogo.Comando("INFOS"));
		var botão2 = Jogo.Achar("botão2").GetComponent<AudioSource>();
		Assert.StartsWith("MenuPrincipal |", Jogo.Comando("MENUP"));
		Assert.True(botão2.isPlaying);
		Assert.StartsWith("Manual |", Jogo.Comando("MANUAL"));
	}

	[Fact]
	public void PausaParaOTempoEVolta()
	{
		Jogo.Carregar("JogoF");
		// By frame 70 the first target has spawned. The pause must hold it in place over 600
		// frames while the aim still turns, and a new game started after MENUP must spawn targets
		// again.
		Jogo.Comando("70");
		var alvo = Alvo();
		float x = alvo.transform.position.x;
		Assert.EndsWith("pausado", Jogar("PAUSE", "600"));
		Assert.False(Tocando("musica"));
		Assert.Equal(x, alvo.transform.position.x);
		Assert.Contains("alvos 1 flechas 0 powerups 1 nuvens 1", Jogo.Comando("Vertical 1"));
		Assert.Equal(70, Angulo("Player"));
		Assert.EndsWith("jogando", Jogar("PAUSE", "60"));
		Assert.True(Tocando("musica"));
		Assert.True(alvo.transform.position.x < x);
		Jogar("PAUSE", "MENUP", "JOGAR", "CliqueFACIL");
		Assert.Contains("alvos 1", Jogo.Comando("70"));
	}

	[Fact]
	public void MiraGiraCorpoECabeça()
	{
		Jogo.Carregar("JogoF");
		// Aim limits: up gives body 70 and head 30, down gives -30 and -15, and facing left
		// mirrors the signs.
		Assert.Contains("corpo 70 cabeça 30 virado à direita", Jogo.Comando("Vertical 1"));
		Assert.Contains("corpo -30 cabeça -15 virado à direita", Jogo.Comando("Vertical -1"));
		Assert.Contains("corpo 30 cabeça 15 virado à esquerda", Jogo.Comando("LeftArrow"));
		Assert.Contains("corpo -70 cabeça -30 virado à esquerda", Jogo.Comando("Vertical 1"));
	}

	[Fact]
	public void ViraParaOsDoisLados()
	{
		Jogo.Carregar("JogoF");
		Jogo.Comando("LeftArrow");
		Assert.True(Jogo.Achar("playeresquerda").activeSelf);
		Assert.False(Jogo.Achar("playerdireita").activeSelf);
		Jogo.Comando("RightArrow");
		Assert.False(Jogo.Achar("playeresquerda").activeSelf);
		Assert.True(Jogo.Achar("playerdireita").activeSelf);
	}

	[Theory]
	[InlineData("RightArrow", 1)]
	[InlineData("LeftArrow", -1)]
	public void WDisparaParaOLadoVirado(string lado, int sinal)
	{
		Jogo.Carregar("JogoF");
		Jogar(lado, "Vertical 1", "W");
		var player = Jogo.Achar("Player").transform;
		var flecha = Engine.objects.Single(o => o.tag == "Flecha").transform;
		Assert.Equal((player.position, player.rotation), (flecha.position, flecha.rotation));
		Jogo.Comando("30");
		// At 70 degrees and speed 10, half a second moves the arrow about 10·cos70°·0.5 ≈ 1.7
		// along x and 10·sin70°·0.5 ≈ 4.7 up. Facing left the angle is -70 degrees, and
		// -transform.right still points up.
		Assert.True(sinal * (flecha.position.x - player.position.x) > 1);
		Assert.True(flecha.position.y - player.position.y > 2);
		// 190 frames in all passes the 3 s after which Flecha destroys itself.
		Assert.Contains("flechas 0", Jogo.Comando("160"));
	}

	[Fact]
	public void FlechaNoAlvoMarcaUmPonto()
	{
		Jogo.Carregar("JogoF");
		Jogo.Comando("70");
		Alvo().transform.position = new Vector3(0, 0, 0);
		// With the target moved to (0, 0), a shot scores one point, plays somalvo and removes both
		// target and arrow; a later shot to the left scores nothing.
		Assert.Contains("Pontos: 1 |", Jogar("W", "60"));
		Assert.True(Tocando("somalvo"));
		Assert.Equal(0, Jogo.Contar("Alvo") + Jogo.Contar("Flecha"));
		Jogar("LeftArrow", "W", "30");
		Assert.Equal(1, Flecha.pontosjog);
	}

	[Theory]
	[InlineData(0, 5)]
	[InlineData(25, 4)]
	[InlineData(55, 1)]
	public void AlvosChegamCadaVezMaisRapido(int pontos, int intervalo)
	{
		Flecha.pontosjog = pontos;
		Jogo.Carregar("JogoF");
		Assert.Contains("alvos 0", Jogo.Comando("55"));
		Jogo.Comando("6");
		var pos = Alvo().transform.position;
		Assert.True(pos.x == 9 && pos.y >= -3 && pos.y <= 4 && pos.y == (int)pos.y);
		// For intervalo 5: the first target spawns by frame 61, the count is still 1 at frame 61 +
		// 294 = 355 and 2 by frame 375, so the second target comes about 5 s after the first.
		Assert.Contains("alvos 1", Jogo.Comando((intervalo * 60 - 6).ToString()));
		Assert.Contains("alvos 2", Jogo.Comando("20"));
	}

	[Theory]
	[InlineData(0, -1.5, 20)]
	[InlineData(15, -2.5, 13)]
	[InlineData(55, -6.5, 5)]
	public void AlvosAceleramComOsPontos(int pontos, float velocidade, int vida)
	{
		Flecha.pontosjog = pontos;
		Jogo.Carregar("JogoF");
		Jogo.Comando("62");
		var alvo = Alvo();
		// The target is lifted to y 100 so nothing hits it. It must then live vida seconds, give
		// or take about half a second.
		alvo.transform.position = new Vector3(9, 100, 0);
		Jogo.Comando("1");
		Assert.Equal(velocidade, alvo.GetComponent<Rigidbody2D>().velocity.x);
		Jogo.Comando((vida * 60 - 30).ToString());
		Assert.Contains(alvo, Engine.objects);
		Jogo.Comando("60");
		Assert.DoesNotContain(alvo, Engine.objects);
	}

	[Fact]
	public void AlvoNaParedeTiraUmCoração()
	{
		Jogo.Carregar("JogoD");
		Jogo.Comando("70");
		Alvo().transform.position = new Vector3(-9, 0, 0);
		// JogoD shows two slots. One target at the wall empties a heart and is removed, and a
		// second one ends the game.
		Assert.Contains("corações ♡♥ | alvos 0", Jogo.Comando("1"));
		Assert.True(Tocando("coração"));
		Jogo.Comando("300");
		Alvo().transform.position = new Vector3(-9, 0, 0);
		Assert.StartsWith("GameOver | Dificuldade:    DIFICIL |", Jogo.Comando("1"));
	}

	[Fact]
	public void GameOverOrdenaOsTresMelhores()
	{
		Menu.melhorpont1 = Menu.melhorpont2 = Menu.melhorpont3 = 0;
		Menu.ponts11 = Menu.ponts22 = Menu.ponts33 = "             ***";
		Menu.dificuldaderecebida = "MEDIO";
		// Each pair is the points of one game and the top three after it: 7 pushes 5 and 3 down, 4
		// replaces 3, and 1 enters nowhere.
		foreach (var (pontos, tabela) in new[] { (5, "5 * *"), (3, "5 3 *"), (7, "7 5 3"), (4, "7 5 4"), (1, "7 5 4") })
		{
			Flecha.pontosjog = pontos;
			Jogo.Carregar("GameOver");
			Assert.StartsWith($"GameOver | Dificuldade:    MEDIO | Pontuação Atual:    {pontos} | "
				+ string.Join(" | ", tabela.Split().Select(p => p == "*" ? "             ***" : p + "     (MEDIO)")) + " |", Jogo.Comando("1"));
			Assert.Equal(0, Flecha.pontosjog);
		}
	}

	[Fact]
	public void PowerupsChegam()
	{
		Jogo.Carregar("JogoF");
		Assert.Contains("powerups 0", Jogo.Comando("25"));
		Jogo.Comando("10");
		float y = Engine.objects.Single(o => o.name == "Powerup(Clone)").transform.position.y;
		Assert.True(y >= -3 && y <= 4);
		Assert.Contains("powerups 1", Jogo.Comando("1790"));
		Assert.Contains("powerups 2", Jogo.Comando("10"));
	}

	[Fact]
	public void NuvensPassam()
	{
		Jogo.Carregar("JogoF");
		Assert.Contains("nuvens 0", Jogo.Comando("55"));
		Assert.Contains("nuvens 1", Jogo.Comando("10"));
		var nuvem = Engine.objects.Single(o => o.name == "Nuvem(Clone)").transform;
		Assert.True(nuvem.position.y >= 2 && nuvem.position.y <= 4);
		Assert.Contains("nuvens 2", Jogo.Comando("120"));
		Assert.Contains("nuvens 3", Jogo.Comando("120"));
		Assert.Contains("nuvens 3", Jogo.Comando("890"));
		Assert.Contains("nuvens 4", Jogo.Comando("10"));
		// The first cloud, starting at x -10, has moved about 9.5 in some 19 s, so it drifts at
		// 0.5 per second.
		Assert.Equal(-10 + 0.5f * 19, nuvem.position.x, 0.1);
		Jogo.Achar("Parede").transform.position = new Vector3(-9, 100, 0);
		Jogo.Comando("2400");
		Assert.Contains(nuvem.gameObject, Engine.objects);
		Jogo.Comando("60");
		Assert.DoesNotContain(nuvem.gameObject, Engine.objects);
	}
}
