// Does Unity's part of loading a scene: builds what the "Menu" and "Main" scenes would hold, with
// blank placeholders for art and sound.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Tables in the main scene go on this layer, and the cursor's mask 1 &lt;&lt; 8 = 256 selects
	/// only it.
	/// </summary>
	const int TableLayer = 8;

	/// <summary>Registers both scenes and creates the sound pack that SoundManager plays from.</summary>
	public static void Register()
	{
		// Host.Start and level loads look the builders up by these names.
		Host.Scenes["Menu"] = MenuScene;
		Host.Scenes["Main"] = MainScene;
		SoundPack pack = ScriptableObject.CreateInstance<SoundPack>();
		foreach (string name in new[] { "Pop", "Pika", "Pikacu" })
			pack.Sounds.Add(new Sound { name = name, clip = new AudioClip { name = name }, volume = 1 });
		// CreateAsset keys the pack by its path under Resources and names it Sounds; it is made
		// once, before either scene is built, so later Play calls find it.
		UnityEditor.AssetDatabase.CreateAsset(pack, "Assets\\Resources\\SoundPack\\Sounds.asset");
	}

	/// <summary>
	/// The GameObject constructor wakes the components at once, while the object is still a root
	/// and before the caller sets any field, so an Awake sees default values; setting the parent
	/// afterwards moves it under that parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent)
			go.transform.parent = parent.transform;
		return go;
	}

	static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static List<Sprite> Sprites(string name)
	{
		// Three sprites named after the name with 1 to 3, such as MaleSkin1.
		return Enumerable.Range(1, 3).Select(i => new Sprite { name = name + i }).ToList();
	}

	static void MenuScene()
	{
		GameObject camera = At(Make("Main Camera", null, typeof(Camera), typeof(Animator), typeof(CameraController)), 0, 1, -10);
		camera.tag = "MainCamera";
		// Disabling only holds back Start and Update: its Awake already ran inside Make.
		camera.GetComponent<CameraController>().enabled = false;

		GameObject canvas = Make("Canvas", null, typeof(RectTransform), typeof(ButtonManager), typeof(GUIController), typeof(CreateCharacter));
		// With no RectTransform parent, the canvas rect is just its offsets: 800 by 600.
		canvas.GetComponent<RectTransform>().offsetMax = new Vector2(800, 600);
		ButtonManager buttons = canvas.GetComponent<ButtonManager>();
		buttons.AnaPanel = Make("AnaPanel", canvas);
		buttons.ProfilePanel = Make("ProfilePanel", canvas);
		buttons.PlayerPanel = Make("PlayerPanel", canvas);
		buttons.CreditPanel = Make("CreditPanel", canvas);
		buttons.ProfilePanel.SetActive(false);
		buttons.PlayerPanel.SetActive(false);
		buttons.CreditPanel.SetActive(false);
		Make("GamePanel", canvas);
		Make("GazihanPanel", canvas);
		Make("HareketBilgileri", canvas);
		Make("MusicButton", canvas, typeof(Image));
		// Logo stretches over the canvas: (800, 600) times the anchor span (1, 1) plus the offsets
		// (-240, -180) gives a 560 by 420 rect.
		RectTransform logo = Make("Logo", canvas, typeof(RectTransform)).GetComponent<RectTransform>();
		logo.anchorMax = new Vector2(1, 1);
		logo.offsetMin = new Vector2(80, 60);
		logo.offsetMax = new Vector2(-160, -120);

		CreateCharacter character = canvas.GetComponent<CreateCharacter>();
		GameObject panel = Make("CharacterPanel", canvas);
		character.playerBase = Make("Player", panel, typeof(Image));
		character.hairBase = Make("Sac", panel, typeof(Image));
		character.beardBase = Make("Sakal", panel, typeof(Image));
		character.beardTop = Make("SakalTop", panel, typeof(Image));
		Make("SakalText", panel, typeof(Text)).GetComponent<Text>().color = new Color(1, 0.8f, 0, 1);
		Make("BiyikText", panel, typeof(Text)).GetComponent<Text>().color = new Color(0, 0.5f, 1, 1);
		// Each assignment stores the list in the field and shows its first sprite, for example
		// MaleSkin1.
		character.playerBase.GetComponent<Image>().sprite = (character.maleSkins = Sprites("MaleSkin"))[0];
		character.hairBase.GetComponent<Image>().sprite = (character.maleHairs = Sprites("MaleHair"))[0];
		character.beardBase.GetComponent<Image>().sprite = (character.beards = Sprites("Beard"))[0];
		character.beardTop.GetComponent<Image>().sprite = (character.beardsTop = Sprites("Moustache"))[0];
		character.femaleSkins = Sprites("FemaleSkin");
		character.femaleHairs = Sprites("FemaleHair");

		for (int i = 1; i <= 3; i++)
		{
			// Menu tables stand at x 4, 8 and 12, each with a Box001 child at the same world
			// position.
			GameObject table = At(Make("Masa" + i, null, typeof(MouseEnter), typeof(BoxCollider)), i * 4, 0, 0);
			At(Make("Box001", table, typeof(Renderer)), i * 4, 0, 0);
		}
	}

	static void MainScene()
	{
		GameObject chatCanvas = Make("CanvasChat", null);
		// Prefab takes the canvas out of the scene before it is tagged; only instances, which copy
		// the tag, are found by tag or name.
		Host.Prefab(chatCanvas);
		chatCanvas.tag = "CanvasChat";
		GameObject chat = Make("PanelChat", chatCanvas);
		Make("SpeechPanel", chat, typeof(Text));
		foreach (string name in new[] { "TalkPeople2", "Skin", "Beard", "Hair", "Mustage" })
			Make(name, chat, typeof(Image));
		GameObject messageCanvas = Make("MessageCanvas", null, typeof(Canvas));
		Host.Prefab(messageCanvas);
		// MessageManager.Error destroys the tagged clone on show and instantiates this prefab
		// again.
		messageCanvas.tag = "MessageCanvas";
		Make("MessageText", messageCanvas, typeof(Text));

		GameObject manager = Make("Manager", null, typeof(GameObjectManager), typeof(SoundManager), typeof(MessageManager), typeof(EventManager));
		manager.GetComponent<GameObjectManager>().CanvasChatPanel = chatCanvas;
		manager.GetComponent<MessageManager>().MessageCanvas = messageCanvas;

		GameObject camera = At(Make("Main Camera", null, typeof(Camera), typeof(CustomCursor)), 0, 1, -10);
		camera.tag = "MainCamera";
		CustomCursor cursor = camera.GetComponent<CustomCursor>();
		cursor.MouseNormal = new Texture2D { name = "MouseNormal" };
		cursor.MouseClick = new Texture2D { name = "MouseClick" };
		cursor.MouseInvestigate = new Texture2D { name = "MouseInvestigate" };
		cursor.layerMask = 1 << TableLayer;

		Make("Player", null, typeof(Player));
		GameObject tables = Make("Masalar", null, typeof(ChatManager));
		ChatManager defaults = tables.GetComponent<ChatManager>();
		defaults.ITalks = new List<string> { "Merhaba, bu bizim masamız.", "Oyun nasıl gidiyor?" };
		defaults.TargetCharTalks = new List<string> { "Hoş geldin!", "Harika gidiyor." };
		// Masa3 stands over 8 units from the player.
		float[] xs = { 0, 3, -3, 12 };
		// With i from 1 to 3, the tables stand at x 3, -3 and 12.
		for (int i = 1; i <= 3; i++)
		{
			// Table's Awake runs inside Make, after the name is set but before the layer and photo
			// are: Masa2 split on 'a' gives M, s, 2, so it compares 2 with
			// GameManager.Instance.TableID.
			GameObject table = At(Make("Masa" + i, tables, typeof(Table), typeof(ChatManager), typeof(BoxCollider)), xs[i], 0, 2);
			table.layer = TableLayer;
			table.GetComponent<Table>().JammerPhoto = new Sprite { name = "Jammer" + i };
			ChatManager talks = table.GetComponent<ChatManager>();
			talks.ITalks = new List<string> { "Selam, ne yapıyorsunuz?", "Kolay gelsin." };
			talks.TargetCharTalks = new List<string> { "Oyun yapıyoruz.", "Sağ ol!" };
			talks.TargetCharAvatar = new Sprite { name = "Avatar" + i };
			At(Make("Box001", table), xs[i], 0, 2);
		}

		GameObject quest = Make("QuestCanvas", null, typeof(Canvas), typeof(CanvasController));
		Make("PanelText", Make("PanelTam", quest));
		Make("PanelTextContent", quest, typeof(Text));
		Make("TimerText", quest, typeof(Text));
		Make("Title", quest, typeof(Text));

		Make("Clock", null, typeof(HourToGame));
		Pikacu pikacu = At(Make("Pikacu", null, typeof(Pikacu), typeof(BoxCollider)), 0, 4, 1).GetComponent<Pikacu>();
		// Both are built in the scene, given to the Pikacu fields, then taken out as prefabs.
		pikacu.KesikElektrik = Make("KesikElektrik", null);
		pikacu.HanliHoca = Make("HanliHoca", null);
		Host.Prefab(pikacu.KesikElektrik);
		Host.Prefab(pikacu.HanliHoca);
		Elektrik elektrik = Make("Elektrik", null, typeof(Elektrik)).GetComponent<Elektrik>();
		elektrik.bo = Make("ElektrikImage", elektrik.gameObject, typeof(Image)).GetComponent<Image>();
		// ElektrikImage starts hidden; its Awake already ran inside Make.
		elektrik.bo.gameObject.SetActive(false);
		AIAnimator figure = Make("Figure", null, typeof(Animator), typeof(AIAnimator)).GetComponent<AIAnimator>();
		figure.animIndex = 2;
		figure.speedFactor = 1.5f;

		// The types form a chain, GuitarEvent from TripleEvent from EventBase, so
		// GetComponent<EventBase> finds each, and EventManager.RandomEvent picks among all three.
		Type[] events = { typeof(EventBase), typeof(TripleEvent), typeof(GuitarEvent) };
		string[] titles = { "Kahve molası", "Üç nesne", "Gitar" };
		for (int i = 0; i < events.Length; i++)
		{
			EventBase gameEvent = Make(events[i].Name, null, events[i]).GetComponent<EventBase>();
			gameEvent.Title = titles[i];
			gameEvent.Content = titles[i] + " görevi";
			// The event times run 5, 6 and 7 for the three events.
			gameEvent.EventTime = 5 + i;
		}
	}
}
