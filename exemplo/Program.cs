// Exemplo: faz a parte do Unity, que não existe aqui. Monta cada cena com os scripts do jogo, lê comandos
// da entrada padrão, roda os quadros e escreve uma linha com o que a cena mostra.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

Jogo.Carregar("MenuPrincipal");
Console.WriteLine(Jogo.Comando("1"));
for (string linha; (linha = Console.ReadLine()) != null;)
	Console.WriteLine(Jogo.Comando(linha));

public static class Jogo
{
	/// <summary>
	/// Each name is both an object in the menu scenes and a public Menu method. Comando calls the
	/// method of that name, and Tela lists the names whose objects are active, in this order.
	/// </summary>
	static readonly string[] botões = { "JOGAR", "CliqueFACIL", "CliqueMEDIO", "CliqueDIFICIL", "INFOS", "MANUAL", "MENUP", "PAUSE" };

	public static GameObject Achar(string nome) => Engine.objects.Find(o => o.name == nome);
	/// <summary>
	/// Only Instantiate copies count, because they are named with "(Clone)" and the template is
	/// kept out of Engine.objects; Contar("Alvo") counts the "Alvo(Clone)" objects.
	/// </summary>
	public static int Contar(string prefab) => Engine.objects.Count(o => o.name == prefab + "(Clone)");

	/// <summary>
	/// The GameObject constructor puts the object in Engine.objects. An inactive object is skipped
	/// by Engine.Step, but Achar still finds it.
	/// </summary>
	static GameObject Objeto(string nome, float x = 0, bool ativo = true)
	{
		var o = new GameObject(nome);
		o.transform.position = new Vector3(x, 0, 0);
		o.SetActive(ativo);
		return o;
	}

	static T Com<T>(string nome, float x = 0) where T : Component => Objeto(nome, x).AddComponent<T>();

	/// <summary>
	/// The template is taken out of the scene at once, so it never runs Start or Update, never
	/// collides and never shows in Tela; Instantiate copies its tag and components.
	/// </summary>
	static GameObject Prefab(string nome, string tag, params Type[] tipos)
	{
		var o = new GameObject(nome) { tag = tag };
		Engine.objects.Remove(o);
		foreach (var t in tipos) o.AddComponent(t);
		return o;
	}

	/// <summary>
	/// Engine.Load empties the scene first, so each scene is built anew and only static fields
	/// carry over.
	/// </summary>
	public static void Carregar(string cena)
	{
		Engine.Load(cena);
		var menu = Com<Menu>("Menu");
		menu.botão1 = Com<AudioSource>("botão1");
		menu.botão2 = Com<AudioSource>("botão2");
		if (!cena.StartsWith("Jogo"))
		{
			foreach (var campo in new[] { "dificuldade", "pontatual", "ponts1", "ponts2", "ponts3" })
				typeof(Menu).GetField(campo).SetValue(menu, Com<Text>(campo));
			// Menu scenes other than MenuPrincipal, such as Infos, Manual or GameOver, get only
			// the MENUP button.
			if (cena != "MenuPrincipal") { Objeto("MENUP"); return; }
			Objeto("JOGAR"); Objeto("INFOS"); Objeto("MANUAL");
			menu.facil = Objeto("CliqueFACIL", 0, false);
			menu.medio = Objeto("CliqueMEDIO", 0, false);
			menu.dificil = Objeto("CliqueDIFICIL", 0, false);
			return;
		}
		Objeto("PAUSE");
		menu.musica = Com<AudioSource>("musica");
		menu.musica.Play();
		menu.pausetext = Objeto("MENUP", 0, false); // a tela de pausa é o botão que volta ao menu

		var parede = Com<ParedeFINISH>("Parede", -9);
		// JogoF gives FACIL, JogoM gives MEDIO, and any other Jogo scene gives DIFICIL.
		parede.dificuldade = cena == "JogoF" ? "FACIL" : cena == "JogoM" ? "MEDIO" : "DIFICIL";
		parede.coração = Com<AudioSource>("coração");
		parede.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1, 20);
		// cada coração cheio (coração11 a coração55) fica dentro do seu lugar (coração1 a coração5), escondido com ele
		for (int i = 1; i <= 5; i++)
		{
			typeof(ParedeFINISH).GetField("coração" + i).SetValue(parede, Objeto("coração" + i, 0, false));
			typeof(ParedeFINISH).GetField("coração" + i + i).SetValue(parede, Objeto("coração" + i + i));
		}

		var rot = Com<PlayerRot>("PlayerRot", -7);
		rot.playerdireita = Objeto("playerdireita", -7);
		rot.playeresquerda = Objeto("playeresquerda", -7, false);
		var player = Com<Player>("Player", -7);
		player.pontostext = Com<Text>("Pontos");
		player.flecha = Prefab("Flecha", "Flecha", typeof(Flecha), typeof(Rigidbody2D), typeof(BoxCollider2D));
		Com<Playercabeça>("Playercabeça", -7);

		var alvo = Prefab("Alvo", "Alvo", typeof(Targets), typeof(Rigidbody2D), typeof(BoxCollider2D));
		alvo.GetComponent<Targets>().audio = Com<AudioSource>("somalvo");
		Com<TargetsControl>("TargetsControl", 9).alvo = alvo;
		Com<PowerupsControl>("PowerupsControl").powerup1 = Prefab("Powerup", "Untagged");
		var nuvens = Com<NuvemCon>("NuvemCon", -10);
		nuvens.nuvem1 = Prefab("Nuvem", "Untagged", typeof(Nuvens), typeof(Rigidbody2D));
		nuvens.nuvem2 = Prefab("Nuvem", "Untagged", typeof(Nuvens), typeof(Rigidbody2D));
		nuvens.nuvem3 = Prefab("Nuvem", "Untagged", typeof(Nuvens), typeof(Rigidbody2D));
	}

	// Roda quadros a 60 por segundo; depois de cada um, carrega a cena que Application.LoadLevel pediu.
	static void Quadros(int n)
	{
		// A load adds one Step for the new scene that does not count toward n, so one frame across
		// a scene change runs two Steps.
		for (int i = 0; i < n; i++)
		{
			Engine.Step();
			while (Engine.nextLevel != null)
			{
				Carregar(Engine.nextLevel);
				Engine.Step();
			}
		}
	}

	public static string Comando(string linha)
	{
		// The appended empty entry makes p[1] exist for one-word lines: "Vertical 0.5" gives
		// ["Vertical", "0.5", ""], and a blank line gives [""], which matches no command.
		var p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
		if (botões.Contains(p[0]))
		{
			// Only a button that exists and is active can be pressed. The frame after the call
			// lets a LoadLevel made by the method take effect.
			if (Achar(p[0])?.activeSelf != true) return "o botão " + p[0] + " não está na tela";
			typeof(Menu).GetMethod(p[0]).Invoke(Achar("Menu").GetComponent<Menu>(), null);
			Quadros(1);
		}
		else if (int.TryParse(p[0], out int n) && n > 0) Quadros(n);
		else if (p[0] == "Vertical" && float.TryParse(p[1], CultureInfo.InvariantCulture, out float v))
		{
			// The value stays in Input.axes after the frame, so later frames keep it until another
			// Vertical command.
			Input.axes["Vertical"] = v;
			Quadros(1);
		}
		else if (Enum.GetNames<KeyCode>().Contains(p[0]))
		{
			var tecla = Enum.Parse<KeyCode>(p[0]);
			// The key is down for one frame and up for the next, because Engine.Step empties both
			// sets at the end of each frame.
			Input.keysDown.Add(tecla);
			Quadros(1);
			Input.keysUp.Add(tecla);
			Quadros(1);
		}
		else return "comando desconhecido: " + linha + " (use " + string.Join(", ", botões) + ", W, LeftArrow, RightArrow, Vertical V ou um número de quadros)";
		return Tela();
	}

	public static string Tela()
	{
		var tela = new List<string> { Engine.loadedLevel };
		tela.AddRange(Engine.objects.Select(o => o.GetComponent<Text>()?.text).Where(t => t != null));
		tela.Add("botões: " + string.Join(" ", botões.Where(b => Achar(b)?.activeSelf == true)));
		if (Achar("Parede") != null)
		{
			// Slots whose coraçãoN is hidden are left out. A shown slot is ♥ while its coraçãoNN
			// is active, and ♡ otherwise.
			tela.Add("corações " + string.Concat(Enumerable.Range(1, 5).Where(i => Achar("coração" + i).activeSelf)
				.Select(i => Achar("coração" + i + i).activeSelf ? "♥" : "♡")));
			tela.Add($"alvos {Contar("Alvo")} flechas {Contar("Flecha")} powerups {Contar("Powerup")} nuvens {Contar("Nuvem")}"
				+ string.Concat(Engine.objects.Where(o => o.tag == "Alvo").Select(o => $" alvo em ({o.transform.position.x:0.#}; {o.transform.position.y:0})")));
			tela.Add($"corpo {Achar("Player").transform.rotation.eulerAngles.z:0.#} cabeça {Achar("Playercabeça").transform.rotation.eulerAngles.z:0.#}"
				+ (Achar("playerdireita").activeSelf ? " virado à direita" : " virado à esquerda"));
			// Pause is read from MENUP, which game scenes hand to Menu as pausetext.
			tela.Add(Achar("MENUP").activeSelf ? "pausado" : "jogando");
		}
		return string.Join(" | ", tela);
	}
}
