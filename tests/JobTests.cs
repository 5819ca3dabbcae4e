/*
 * Checks each game script by building its objects in a fresh scene, setting fields as a scene file
 * would, advancing time with Engine.RunFrame and then asserting on fields, sounds and
 * GameObject.Find. Helpers such as HealthBar, HealthPackNear, Journal and MapPart assemble the
 * setups that several tests share. Fields are set before the first RunFrame, because Start runs
 * there on each behaviour's first active frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job, run as the engine runs the scripts, each in a new empty scene. The scene is
// static: xunit runs the tests of one class one at a time.
public class JobTests
{
	/// <summary>
	/// xunit makes a new instance for each test, so every test starts from an empty scene;
	/// PlayerPrefs is not cleared by this, which is why the map tests use different part numbers.
	/// </summary>
	public JobTests() => Engine.NewScene();

	/// <summary>
	/// The new object has no parent.
	/// </summary>
	private static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	private static BotHPBar HealthBar(Renderer rend)
	{
		Camera camera = Add<Camera>("Camera");
		camera.gameObject.tag = "MainCamera";
		// Differs from the default all-zero rotation, so a copied rotation shows.
		camera.transform.rotation = new Quaternion(0, 0.6f, 0, 0.8f);
		AnimalBotController bot = Add<AnimalBotController>("Animal");
		bot.healthCurrent = 30;
		bot.healthMax = 120;
		BotHPBar bar = Add<BotHPBar>("Bar");
		bar.transform.parent = bot.transform;
		// The mesh sits under the bar, so the bar's visibility comes from a child renderer.
		rend.transform.parent = bar.transform;
		bar.redBar = new GameObject("Red").transform;
		bar.whiteBar = new GameObject("White").transform;
		return bar;
	}

	[Fact]
	public void HealthBarScalesWithHealthAndFacesTheCamera()
	{
		Renderer rend = Add<Renderer>("Mesh");
		rend.isVisible = true;
		BotHPBar bar = HealthBar(rend);
		Engine.RunFrame(0.1f);
		// 30 of 120 health gives 30 / 120 = 0.25 red, and 1 - 0.25 = 0.75 for white.
		Assert.Equal(0.25f, bar.redBar.localScale.x);
		Assert.Equal(0.75f, bar.whiteBar.localScale.x);
		Assert.Equal(Camera.main.transform.rotation, bar.transform.rotation);
	}

	[Fact]
	public void HealthBarOffscreenKeepsItsScaleAndRotation()
	{
		// Left at its default isVisible of false, so the bar stays untouched.
		BotHPBar bar = HealthBar(Add<Renderer>("Mesh"));
		Engine.RunFrame(0.1f);
		Assert.Equal(1f, bar.redBar.localScale.x);
		Assert.Equal(default, bar.transform.rotation);
	}

	private static (HealthPack pack, AudioSource sound) HealthPackNear(Vector3 playerPosition)
	{
		AudioSource sound = Add<AudioSource>("sndHealthPack");
		Player player = Add<Player>("Player");
		// 990 plus the pack's 50 would be 1040; the test expects the cap of 1000.
		player.health = 990;
		player.transform.position = playerPosition;
		HealthPack pack = Add<HealthPack>("HealthPack");
		pack.addH = 50;
		pack.player = player;
		pack.pos = player.transform;
		return (pack, sound);
	}

	[Fact]
	public void HealthPackHealsUpToTheCapOnTheTenthFrame()
	{
		// About 0.71 from the pack at the origin, within one unit.
		var (pack, sound) = HealthPackNear(new Vector3(0.5f, 0, 0.5f));
		// Nine frames leave health unchanged; the heal comes only on the tenth.
		for (int i = 0; i < 9; i++) Engine.RunFrame(0.1f);
		Assert.Equal(990, pack.player.health);
		Engine.RunFrame(0.1f);
		Assert.Equal(1000, pack.player.health);
		Assert.True(sound.isPlaying);
		// Gone from Find once used, whether removed or made inactive.
		Assert.Null(GameObject.Find("HealthPack"));
	}

	[Fact]
	public void HealthPackFartherThanOneUnitDoesNothing()
	{
		// Exactly one unit away counts as too far.
		var (pack, sound) = HealthPackNear(new Vector3(1, 0, 0));
		for (int i = 0; i < 10; i++) Engine.RunFrame(0.1f);
		Assert.Equal(990, pack.player.health);
		Assert.False(sound.isPlaying);
		Assert.NotNull(GameObject.Find("HealthPack"));
	}

	[Theory]
	[InlineData(ItemType.Club, "Stone Axe")]
	[InlineData(ItemType.Fists, "")]
	[InlineData(ItemType.Stick, "old")]
	public void InventoryLabelShowsTheTypesName(ItemType type, string label)
	{
		InventoryItem item = Add<InventoryItem>("Slot");
		item.type = type;
		Text text = item.gameObject.AddComponent<Text>();
		text.text = "old";
		item.gameObject.AddComponent<InventoryItemNameRes>().inv = item;
		Engine.RunFrame(0.1f);
		Assert.Equal(label, text.text);
	}

	private static LootJournal Journal()
	{
		LootJournal journal = Add<LootJournal>("Journal");
		journal.baseTime = 3;
		Add<Text>("JournalText").transform.parent = journal.transform;
		// The first frame runs Start, which clears messages, so texts are added after it.
		Engine.RunFrame(1);
		return journal;
	}

	[Fact]
	public void LootJournalCountsMessagesDownAndHidesWhenNoneIsLeft()
	{
		LootJournal journal = Journal();
		journal.AddText("Wood", true);
		// Each 1 s frame takes a second off each message: Wood has 3 s, so two more frames after
		// Stone is added remove it, and one more removes Stone and hides the journal.
		Engine.RunFrame(1);
		journal.AddText("Stone");
		Assert.Equal("Wood\nStone\n", journal.text.text);
		Engine.RunFrame(1);
		Engine.RunFrame(1);
		Assert.Equal("Stone\n", journal.text.text);
		Engine.RunFrame(1);
		Assert.Empty(journal.messages);
		Assert.False(journal.gameObject.activeInHierarchy);
	}

	[Fact]
	public void LootJournalTurnedOffKeepsItsMessageUntilHidden()
	{
		LootJournal journal = Journal();
		// Passing false keeps the journal hidden but still records the message with its full 3 s.
		journal.AddText("Wood", false);
		Assert.False(journal.gameObject.activeInHierarchy);
		Assert.Equal(3f, Assert.Single(journal.messages).time);
		// Hide clears the messages as well as hiding.
		journal.Hide();
		Assert.Empty(journal.messages);
	}

	[Fact]
	public void MaterialChangerGivesTheMeshTheMaterial()
	{
		MaterialChanger changer = Add<MaterialChanger>("Character");
		changer.meshObj = changer.gameObject.AddComponent<SkinnedMeshRenderer>();
		Material material = new Material();
		changer.ChandeMaterial(material);
		Assert.Same(material, changer.meshObj.material);
	}

	private static PartOfMap MapPart(int iPart)
	{
		GameObject part = new GameObject("MapPart");
		part.transform.position = new Vector3(4, 2, 0);
		PartOfMap map = part.AddComponent<PartOfMap>();
		map.iPart = iPart;
		map.coin = Add<AudioSource>("Coin");
		map.mapa = new GameObject("Map");
		map.mapa.SetActive(false);
		map.partmapa = new GameObject("PartOnMap");
		return map;
	}

	[Fact]
	public void MapPartBobsAndIsCollectedByThePlayer()
	{
		PartOfMap map = MapPart(3);
		// A frame of pi/14 s should lift the part from y 2 to about 2.15, within 0.001.
		Engine.RunFrame(MathF.PI / 14);
		Assert.Equal(2.15f, map.transform.position.y, 0.001f);
		Collider player = Add<Collider>("Player");
		player.gameObject.tag = "Player";
		// The trigger is sent by hand, since physics isn't run.
		map.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.True(map.coin.isPlaying);
		Assert.True(map.mapa.activeInHierarchy);
		Assert.Equal(1, PlayerPrefs.GetInt("Mapa3"));
		Assert.False(map.partmapa.activeInHierarchy);
		// Find gives null once the collected part is removed or made inactive.
		Assert.Null(GameObject.Find("MapPart"));
	}

	[Fact]
	public void MapPartIgnoresOtherColliders()
	{
		PartOfMap map = MapPart(4);
		// A collider without the Player tag changes nothing.
		map.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Rock"));
		Assert.False(map.coin.isPlaying);
		Assert.False(map.mapa.activeInHierarchy);
		Assert.Equal(0, PlayerPrefs.GetInt("Mapa4"));
		Assert.True(map.partmapa.activeInHierarchy);
		Assert.NotNull(GameObject.Find("MapPart"));
	}

	[Fact]
	public void RandomSoundPlaysOneOfItsClipsASecondLater()
	{
		RandomSound random = Add<RandomSound>("Ambience");
		random.snd = random.gameObject.AddComponent<AudioSource>();
		random.sounds = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		// At 0.5 s the clip is picked; at 1.0 s it is still silent, and at 1.5 s, a second after
		// picking, it plays.
		Engine.RunFrame(0.5f);
		Assert.Contains(random.snd.clip, random.sounds);
		Engine.RunFrame(0.5f);
		Assert.False(random.snd.isPlaying);
		Engine.RunFrame(0.5f);
		Assert.True(random.snd.isPlaying);
	}
}
