using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene, input and time and the scripts' statics are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of the game and the editor, run as the example runs it, from the menu.</summary>
public class JobTests {
	/// <summary>
	/// Collects everything the stubs print, such as "Sound: …" and "Cursor: …" lines; tests that
	/// compare endings strip "\r" so the check also holds where lines end in CRLF.
	/// </summary>
	StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for every fact, so this runs before each test. MouseEnter.Touch
	/// and ChatManager's private static butfirst survive from the last test and are set back to
	/// their start values, the latter through reflection because it is private. Output is
	/// redirected before Host.Start so that nothing printed while the menu loads is lost.
	/// </summary>
	public JobTests()
	{
		Console.SetOut(output);
		MouseEnter.Touch = false;
		typeof(ChatManager).GetField("butfirst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		Scenes.Register();
		Host.Start("Menu");
	}

	/// <summary>
	/// Runs the commands in order, each as a separate Program.Do call, so a "wait" or "hold"
	/// finishes before the next line starts.
	/// </summary>
	static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Do(line);
	}

	/// <summary>
	/// The name may be a path such as "Masa2/Box001" to reach a child object.
	/// </summary>
	static T Get<T>(string name)
	{
		return Host.Find(name).GetComponent<T>();
	}

	static bool Active(string name)
	{
		return Host.Find(name).activeSelf;
	}

	// Leaves the menu through table n, as a player does.
	static void ToMain(int table)
	{
		// HareketBilgileriSet must come first: TablePickTintsAndLoadsMain shows that hovering or
		// clicking a table before it neither tints the table nor leaves the menu. The wait then
		// runs one 0.02 s frame in the new scene.
		Do("call Canvas HareketBilgileriSet", "click Masa" + table, "wait 0.02");
	}

	[Fact]
	public void CameraMovesWithKeysAtItsSpeed()
	{
		// The camera starts at (-37.5, 15.3, -46.7). Holding W for 1 s adds 3 to z and holding D
		// for 0.5 s adds 1.5 to x, so both keys move it at 3 units a second and leave y alone; S
		// and A for the same times bring it back.
		Do("call Canvas HareketBilgileriSet", "hold W 1", "hold D 0.5");
		Vector3 position = Get<Transform>("Main Camera").position;
		Assert.Equal(-37.5f + 1.5f, position.x, 3);
		Assert.Equal(15.3f, position.y, 3);
		Assert.Equal(-46.7f + 3f, position.z, 3);
		Do("hold S 1", "hold A 0.5");
		Assert.Equal(-46.7f, Get<Transform>("Main Camera").position.z, 3);
		Assert.Equal(-37.5f, Get<Transform>("Main Camera").position.x, 3);
	}

	[Fact]
	public void MainMenuButtons()
	{
		Do("call Canvas CreditClick");
		Assert.True(Active("CreditPanel"));
		Assert.False(Active("AnaPanel"));
		Do("call Canvas ClickPlay");
		Assert.Equal(new[] { false, true, true }, new[] { "CreditPanel", "ProfilePanel", "PlayerPanel" }.Select(Active));
		// The music button toggles: its first click dims the image to alpha 0.5 and the second
		// restores 1.
		Do("call Canvas MusicClick MusicButton");
		Assert.Equal(0.5f, Get<Image>("MusicButton").color.a);
		Do("call Canvas MusicClick MusicButton");
		Assert.Equal(1f, Get<Image>("MusicButton").color.a);
		Do("call Canvas ExitClick");
		Assert.True(Host.Quit);
		// Host.Quit is static, so it is cleared here; otherwise later tests would start in a quit
		// application.
		Host.Quit = false;
	}

	[Fact]
	public void MenuPanels()
	{
		Assert.Equal(new[] { false, false, false }, new[] { "GazihanPanel", "HareketBilgileri", "CharacterPanel" }.Select(Active));
		Do("call Canvas StartClicked");
		Assert.False(Active("GamePanel"));
		Assert.True(Active("CharacterPanel"));
		Do("call Canvas HareketBilgileriSet");
		Assert.True(Active("HareketBilgileri"));
		Assert.False(Get<Animator>("Main Camera").enabled);
		Assert.True(Get<CameraController>("Main Camera").enabled);
		// HareketBilgileriSet hands the camera from its Animator to CameraController and tilts it
		// to Euler angles (45, 0, 2).
		Assert.Equal(new Vector3(45, 0, 2), Get<Transform>("Main Camera").eulerAngles);
		Assert.True(MouseEnter.Touch);
	}

	[Fact]
	public void CharacterCreationWrapsAndKeepsPicksByGender()
	{
		// Picks wrap at both ends: skin -1 from the first male skin gives MaleSkin3, and +1 from
		// there gives MaleSkin1 again.
		Do("call Canvas StartClicked", "call Canvas ChangeSkin -1", "call Canvas ChangeHair 1");
		Assert.Equal("MaleSkin3", Get<Image>("Player").sprite.name);
		Do("call Canvas ChangeSkin 1", "call Canvas ChangeBeard 1", "call Canvas ChangeBeardTop -1");
		Assert.Equal("MaleSkin1", Get<Image>("Player").sprite.name);
		// While female, the beard and moustache labels fade to alpha 0.2 and the beard image shows
		// Beard1. Switching back to male restores the male picks: hair 2, beard 2, and moustache
		// 3, which is what -1 from the first moustache wraps to.
		Do("call Canvas ChangeGender false", "call Canvas ChangeHair 1");
		Assert.Equal("FemaleHair2", Get<Image>("Sac").sprite.name);
		Assert.Equal("Beard1", Get<Image>("Sakal").sprite.name);
		Assert.Equal(0.2f, Get<Text>("SakalText").color.a);
		Assert.Equal(new Color(0, 0.5f, 1, 0.2f), Get<Text>("BiyikText").color);
		Do("call Canvas ChangeGender true");
		Assert.Equal("MaleHair2", Get<Image>("Sac").sprite.name);
		Assert.Equal("Beard2", Get<Image>("Sakal").sprite.name);
		Assert.Equal("Moustache3", Get<Image>("SakalTop").sprite.name);
		Assert.Equal(1f, Get<Text>("BiyikText").color.a);
	}

	[Fact]
	public void ReadyKeepsTheSpritesForTheChat()
	{
		Do("call Canvas StartClicked", "call Canvas ChangeSkin 1", "call Canvas Ready");
		// Ready copies the chosen sprites into ChatManager's statics, which later show the player
		// in the chat.
		Assert.Equal("MaleSkin2", ChatManager.Player.name);
		Assert.Equal(new[] { "MaleHair1", "Beard1", "Moustache1" }, new[] { ChatManager.Sac, ChatManager.Sakal, ChatManager.SakalTop }.Select(s => s.name));
		Assert.True(Active("GazihanPanel"));
		Assert.False(Active("CharacterPanel"));
	}

	[Fact]
	public void TablePickTintsAndLoadsMain()
	{
		// Before HareketBilgileriSet, hovering leaves the table white and clicking stays in the
		// menu; the Canvas is still there.
		Do("hover Masa2", "click Masa2");
		Assert.Equal(Color.white, Get<Renderer>("Masa2/Box001").material.color);
		Assert.NotNull(Host.Find("Canvas"));
		Do("call Canvas HareketBilgileriSet", "hover Masa1", "hover Masa2");
		Assert.Equal(Color.red, Get<Renderer>("Masa2/Box001").material.color);
		// Moving the hover from Masa2 to Masa3 turns Masa2 back from red to white.
		Do("hover Masa3");
		Assert.Equal(Color.white, Get<Renderer>("Masa2/Box001").material.color);
		GameManager manager = GameManager.Instance;
		Do("click Masa2");
		Assert.Null(Host.Find("Canvas"));
		Assert.NotNull(Host.Find("Masalar"));
		// The same GameManager instance outlives the scene change and holds the clicked table's
		// number and its Table component.
		Assert.Same(manager, GameManager.Instance);
		Assert.Equal(2, manager.TableID);
		Assert.Same(Get<Table>("Masa2"), manager.Table);
	}

	[Fact]
	public void CursorFollowsButtonAndLayer()
	{
		ToMain(1);
		Do("hover Pikacu");
		// Holding the button for one 0.02 s frame switches the cursor to MouseClick; hovering a
		// table after release gives MouseInvestigate.
		Host.Mouse = true;
		Do("wait 0.02");
		Host.Mouse = false;
		Do("hover Masa1");
		Assert.EndsWith("Cursor: MouseNormal\nCursor: MouseClick\nCursor: MouseInvestigate\n", output.ToString().Replace("\r", ""));
	}

	[Fact]
	public void ChatTypesLinesAndTakesTurns()
	{
		Do("call Canvas StartClicked", "call Canvas Ready");
		ToMain(1);
		Do("click Masa3");
		// Masa3 is out of reach from table 1, so only the distance message appears and no chat
		// opens.
		Assert.Equal("Çok uzaktayım", Get<Text>("MessageText").text);
		Do("click Masa2");
		Assert.EndsWith("Sound: Pop at volume 1\nNasıl olmaz ?\n", output.ToString().Replace("\r", ""));
		Assert.Equal("MaleSkin1", Get<Image>("Skin").sprite.name);
		Assert.Equal("Jammer2", Get<Image>("TalkPeople2").sprite.name);
		Assert.False(GameManager.Instance.Player.CanControl);
		Assert.Null(Host.Find("MessageText"));
		// After 0.12 s only "Se" is typed, and Space while a line is still typing leaves the text
		// as it is.
		Do("wait 0.12");
		Assert.Equal("Se", Get<Text>("SpeechPanel").text);
		Do("key Space");
		Assert.Equal("Se", Get<Text>("SpeechPanel").text);
		Do("wait 2", "key Space", "wait 2");
		Assert.Equal("Oyun yapıyoruz.", Get<Text>("SpeechPanel").text);
		Assert.Equal("Avatar2", Get<Image>("TalkPeople2").overrideSprite.name);
		Assert.True(Get<Image>("TalkPeople2").enabled);
		Do("key Space", "wait 2");
		Assert.Equal("Kolay gelsin.", Get<Text>("SpeechPanel").text);
		// Once the last line is passed, PanelChat is gone and control returns. Clicking the same
		// table again starts the chat over from its first line.
		Do("key Space", "wait 2", "key Space", "wait 0.1");
		Assert.Null(Host.Find("PanelChat"));
		Assert.True(GameManager.Instance.Player.CanControl);
		Do("click Masa2", "wait 2");
		Assert.Equal("Selam, ne yapıyorsunuz?", Get<Text>("SpeechPanel").text);
	}

	[Fact]
	public void OwnTableChatsOnceThenStartsEvents()
	{
		ToMain(2);
		Do("click Masa2", "wait 3");
		Assert.Equal("Merhaba, bu bizim masamız.", Get<Text>("SpeechPanel").text);
		// Five Space presses pass the lines of the player's own table. The next click on it starts
		// an event instead of a chat, and QuestCanvas then shows the title, text and time of
		// exactly one EventBase in the scene.
		Do("key Space", "wait 2", "key Space", "wait 3", "key Space", "wait 2", "key Space", "wait 2", "key Space", "click Masa2");
		CanvasController quest = Get<CanvasController>("QuestCanvas");
		EventBase shown = UnityEngine.Object.FindObjectsOfType<EventBase>().Single(e => e.Title == quest.Title);
		Assert.Equal(shown.Content, quest.Text);
		Assert.Equal(shown.EventTime, quest.time);
		Assert.True(quest.HasMission);
		// While the mission runs, clicking another table opens no chat. After EventTime seconds
		// the mission and the event end, and the same click opens the chat.
		Do("click Masa1");
		Assert.Null(Host.Find("PanelChat"));
		Do("wait " + shown.EventTime);
		Assert.False(quest.HasMission);
		Assert.False(EventManager.Instance.EventActive);
		Do("click Masa1");
		Assert.NotNull(Host.Find("PanelChat"));
	}

	[Fact]
	public void QuestCanvasShowsCountsDownAndToggles()
	{
		ToMain(1);
		CanvasController quest = Get<CanvasController>("QuestCanvas");
		Assert.False(Get<Canvas>("QuestCanvas").enabled);
		quest.Title = "Başlık";
		quest.Text = "Metin";
		quest.HasMission = true;
		quest.time = 10;
		// One second off a time of 10 shows "9" on the timer. The text panel stays hidden until
		// PanelShowHide toggles it.
		Do("wait 1");
		Assert.True(Get<Canvas>("QuestCanvas").enabled);
		Assert.Equal("Başlık", Get<Text>("Title").text);
		Assert.Equal("Metin", Get<Text>("PanelTextContent").text);
		Assert.Equal("9", Get<Text>("TimerText").text);
		Assert.False(Active("PanelText"));
		quest.PanelShowHide();
		Assert.True(Active("PanelText"));
	}

	[Fact]
	public void ClockShowsWholeGameTime()
	{
		ToMain(1);
		HourToGame clock = Get<HourToGame>("Clock");
		clock.CurrentTime = 0;
		// 15 s of real time give 48 game seconds, 3.2 to each real second. A CurrentTime of 1800 s
		// reads "00:30:00".
		Do("wait 15");
		Assert.Equal(48f, clock.CurrentTime, 1);
		clock.CurrentTime = 1800;
		Do("wait 0.02");
		Assert.Equal("00:30:00", clock.CurrentClock);
	}

	[Fact]
	public void PikacuOnTheThirdClickInRange()
	{
		ToMain(1);
		// Three clicks play "Pika", "Pika", then "Pikacu". KesikElektrik appears between 0.46 and
		// 0.50 s after the last click, and HanliHoca appears 2.5 s after that at scale 2.5. A
		// click 5 s later removes KesikElektrik and logs "böö göster".
		Do("click Pikacu", "click Pikacu", "click Pikacu", "wait 0.46");
		Assert.Null(Host.Find("KesikElektrik(Clone)"));
		Do("wait 0.04");
		Assert.NotNull(Host.Find("KesikElektrik(Clone)"));
		Do("wait 2.5");
		Transform figure = Get<Transform>("HanliHoca(Clone)");
		Assert.Equal(new Vector3(-2.91f, -3.77f, 14.12f), figure.position);
		Assert.Equal(2.5f, figure.localScale.x);
		Assert.DoesNotContain("böö göster", output.ToString());
		Do("wait 5", "click Pikacu");
		Assert.Null(Host.Find("KesikElektrik(Clone)"));
		Assert.Contains("böö göster", output.ToString());
		Assert.Equal(new[] { "Pika", "Pika", "Pikacu" }, output.ToString().Split("Sound: ").Skip(1).Select(s => s.Split(' ')[0]));
		// From z = -20 after that sequence, a click shows no message; after reloading Main through
		// the menu, the same click shows the distance message.
		Get<Transform>("Player").position = new Vector3(0, 0, -20);
		Do("click Pikacu");
		Assert.Null(Host.Find("MessageText"));
		ToMain(1);
		Get<Transform>("Player").position = new Vector3(0, 0, -20);
		Do("click Pikacu");
		Assert.Equal("Çok uzaktayım", Get<Text>("MessageText").text);
	}

	[Fact]
	public void ElektrikShowsAfterTwoSeconds()
	{
		ToMain(1);
		// The image is off at 1.98 s and on at 2.02 s, so it appears at 2 s.
		Do("wait 1.98");
		Assert.False(Active("ElektrikImage"));
		Do("wait 0.04");
		Assert.True(Active("ElektrikImage"));
	}

	[Fact]
	public void AnimatorGetsSpeedAndAnimNum()
	{
		ToMain(1);
		Assert.Equal(1.5f, Get<Animator>("Figure").speed);
		Assert.Equal(2f, Get<Animator>("Figure").GetFloat("AnimNum"));
	}

	[Fact]
	public void SoundManagerPlaysByName()
	{
		ToMain(1);
		SoundManager.Instance.Play("Pikacu");
		// A name that no pack holds plays nothing, so the last output line is still the Pikacu
		// sound.
		SoundManager.Instance.Play("Yok");
		Assert.EndsWith("Sound: Pikacu at volume 1\n", output.ToString().Replace("\r", ""));
	}

	[Fact]
	public void MessagesReplaceEachOther()
	{
		ToMain(1);
		MessageManager.Instance.Error("Bir");
		Do("wait 0.02");
		// The second error takes the first one's place, and only one MessageText exists
		// afterwards.
		MessageManager.Instance.Error("İki");
		Do("wait 0.02");
		Assert.Equal("İki", Get<Text>("MessageText").text);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<Text>(), t => t.name == "MessageText");
	}

	[Fact]
	public void DialogueInspectorEditsAddsAndRemovesPairs()
	{
		ToMain(1);
		ChatManager talks = Get<ChatManager>("Masa1");
		// Host.Inspect numbers each inspector line. "set 5" edits the first answer TextArea.
		// "press 13" adds a pair with empty texts, giving three entries in each list. "press 6" is
		// the first pair's Sil button and removes pair #0 from both lists.
		Assert.Equal(new[] { "1 Box Konuşma #0", "2 Label Kullanıcı Der", "3 TextArea Selam, ne yapıyorsunuz?", "4 Label Yapay Zeka Cevaplar", "5 TextArea Oyun yapıyoruz.", "6 Button Sil False" }, Host.Inspect(talks).Take(6));
		Do("set 5 Tamam", "press 13", "inspect Masa1");
		Assert.Equal(new[] { "Tamam", "Sağ ol!", "" }, talks.TargetCharTalks);
		Assert.Equal(3, talks.ITalks.Count);
		Do("press 6", "inspect Masa1");
		Assert.Equal(new[] { "Kolay gelsin.", "" }, talks.ITalks);
		Assert.Equal(new[] { "Sağ ol!", "" }, talks.TargetCharTalks);
	}

	[Fact]
	public void EventInspectorShowsPointOrOther()
	{
		ToMain(1);
		EventBase quest = Get<EventBase>("EventBase");
		Host.Give(1, "Masa1");
		Host.Give(7, "True");
		Assert.Equal(new[] { "8 Puan :  0", "9 Stun Süresi :  0", "10 Geri Dön? False" }, Host.Inspect(quest).Skip(7));
		Assert.Same(Host.Find("Masa1"), quest.Target);
		Host.Give(7, "False");
		Host.Give(8, "Masa3");
		Host.Give(10, "True");
		Assert.Equal("8 Diğer Masa :  Masa3", Host.Inspect(quest)[7]);
		Assert.Same(Get<Table>("Masa3"), quest.Other);
		Assert.True(quest.TurnBack);
	}

	[Fact]
	public void TripleAndGuitarInspectorsPutTheirFieldsFirst()
	{
		ToMain(1);
		foreach (string name in new[] { "TripleEvent", "GuitarEvent" })
		{
			// Both objects carry a TripleEvent component. Field 2 sets PickupMessage, and both
			// inspectors put the hide area, the message and the target first.
			Host.Give(2, "Al");
			Assert.Equal(new[] { "1 Gizlenecek bölge :  null", "2 Obje Al Mesajı :  Al", "3 Hedef :  null" }, Host.Inspect(Get<TripleEvent>(name)).Take(3));
			Assert.Equal("Al", Get<TripleEvent>(name).PickupMessage);
		}
	}

	[Fact]
	public void CreatedSoundPackIsFoundBySoundManager()
	{
		// The menu item creates "Yeni SoundPack" under Assets/Resources/SoundPack, so
		// Resources.LoadAll finds it and SoundManager can play the sound added to it.
		Do("menu Managers/Create SoundPack");
		SoundPack pack = Resources.LoadAll<SoundPack>("SoundPack").Single(p => p.name == "Yeni SoundPack");
		pack.Sounds.Add(new Sound { name = "Yeni", clip = new AudioClip { name = "Yeni" }, volume = 1 });
		SoundManager.Instance.Play("Yeni");
		// The asset store is static, so the added sound is removed again before the next test.
		pack.Sounds.Clear();
		Assert.Contains("Sound: Yeni at volume 1", output.ToString());
	}

	[Fact]
	public void AnchorShortcutsKeepTheRectangle()
	{
		RectTransform logo = Get<RectTransform>("Logo");
		// With Masa1 selected the shortcuts leave Logo's offsets as they were.
		Do("select Masa1", "menu %1", "menu %2");
		Assert.Equal(new Vector2(80, 60), logo.offsetMin);
		// On Logo, %1 moves the anchors to (0.1, 0.1) and (0.8, 0.8) and sets offsetMax to zero
		// while the rectangle stays 560 by 420; %2 then sets offsetMin back to zero.
		Do("select Logo", "menu %1");
		Assert.Equal(new Vector2(0.1f, 0.1f), logo.anchorMin);
		Assert.Equal(new Vector2(0.8f, 0.8f), logo.anchorMax);
		Assert.Equal(new Vector2(0, 0), logo.offsetMax);
		Assert.Equal(560f, logo.rect.width, 3);
		Assert.Equal(420f, logo.rect.height, 3);
		logo.offsetMin = new Vector2(5, 5);
		Do("menu %2");
		Assert.Equal(new Vector2(0, 0), logo.offsetMin);
	}
}
