// Does the engine's part for the game's scripts: builds one scene in code, wiring each script's
// fields as a scene file would, runs its frames through the stand-in's loop and prints what each did.
using UnityEngine;
using UnityEngine.UI;
using static System.Console;

// Builds a named GameObject, optionally under a parent, and returns the new component;
// AddComponent runs Awake at once, so fields the caller sets afterwards are first seen by Start on
// the next RunFrame.
static T Add<T>(string name, Transform parent = null) where T : Component, new()
{
	GameObject gameObject = new GameObject(name);
	gameObject.transform.parent = parent;
	return gameObject.AddComponent<T>();
}

Engine.NewScene();
Camera camera = Add<Camera>("Main Camera");
// Camera.main looks an object up by this tag, so without it the bar would have no camera to copy.
camera.gameObject.tag = "MainCamera";
// A non-default rotation, so a bar that copies it is visibly changed.
camera.transform.rotation = new Quaternion(0, 0.38f, 0, 0.92f);

AnimalBotController deer = Add<AnimalBotController>("Deer");
// 30 of 120 health; the tests expect such a bar's red scale to be 0.25 and white 0.75.
deer.healthCurrent = 30;
deer.healthMax = 120;
BotHPBar bar = Add<BotHPBar>("HP Bar", deer.transform);
bar.redBar = new GameObject("Red Bar").transform;
bar.whiteBar = new GameObject("White Bar").transform;
// Set by hand since nothing renders; the tests show an invisible mesh leaves the bar's scale and
// rotation as they were.
Add<Renderer>("Bar Mesh", bar.transform).isVisible = true;

Player player = Add<Player>("Player");
player.gameObject.tag = "Player";
// 900 plus the pack's 50 gives 950, under the cap of 1000 that the tests show.
player.health = 900;
Collider playerCollider = player.gameObject.AddComponent<Collider>();
// The tests expect the source with this name to play when the pack is used.
Add<AudioSource>("sndHealthPack");
HealthPack pack = Add<HealthPack>("Health Pack");
pack.transform.position = new Vector3(0, 0, 3);
pack.addH = 50;
pack.player = player;
pack.pos = player.transform;

InventoryItem slot = Add<InventoryItem>("Inventory Slot");
slot.type = ItemType.Club;
Text label = slot.gameObject.AddComponent<Text>();
// The tests expect a Club slot's label to read Stone Axe.
slot.gameObject.AddComponent<InventoryItemNameRes>().inv = slot;

LootJournal journal = Add<LootJournal>("Loot Journal");
Add<Text>("Journal Text", journal.transform);

MaterialChanger character = Add<MaterialChanger>("Character");
character.meshObj = character.gameObject.AddComponent<SkinnedMeshRenderer>();
character.ChandeMaterial(new Material { name = "Winter Coat" });

GameObject mapPart = new GameObject("Map Part");
mapPart.transform.position = new Vector3(5, 1, 0);
PartOfMap part = mapPart.AddComponent<PartOfMap>();
part.iPart = 2;
part.coin = Add<AudioSource>("Coin");
part.mapa = new GameObject("Map");
// Hidden until the part is collected; the tests expect collecting to show it.
part.mapa.SetActive(false);
part.partmapa = new GameObject("Map Part Icon");

RandomSound ambience = Add<RandomSound>("Ambience");
ambience.snd = ambience.gameObject.AddComponent<AudioSource>();
ambience.sounds = new[] { new AudioClip { name = "Birds" }, new AudioClip { name = "Wind" }, new AudioClip { name = "Creek" } };

// The journal clears its messages on Start, so they come after the first frame.
Engine.RunFrame(0.1f);
journal.AddText("Found Wood", true);
journal.AddText("Found Stone");
// Read now, before later frames count the messages down and hide the journal.
string journalText = journal.text.text;
float partTop = 0;
// Frames 2 to 80 add 79 frames of 0.1 s to the first, 8 s in all; the player's z grows by 0.25 a
// frame up to 3, so frame 9 puts them 0.75 from the pack.
for (int frame = 2; frame <= 80; frame++)
{
	// The player walks onto the health pack within the first second.
	player.transform.position = new Vector3(0, 0, System.MathF.Min(3, 0.25f * frame));
	Engine.RunFrame(0.1f);
	// Keeps the highest y the part reached over the loop.
	partTop = System.MathF.Max(partTop, mapPart.transform.position.y);
}
// Physics isn't run, so the trigger is sent by hand with a collider whose object was tagged
// Player.
mapPart.SendMessage("OnTriggerEnter", playerCollider);

WriteLine($"Health bar: red {bar.redBar.localScale.x}, white {bar.whiteBar.localScale.x}, rotation {bar.transform.rotation}");
// Holds a bot's current and maximum health as plain fields.
WriteLine($"Health pack: player health {player.health}, pack gone: {GameObject.Find("Health Pack") == null}");
WriteLine($"Inventory label: {label.text}");
// TrimEnd drops the last newline, so the lines join as "Found Wood / Found Stone" rather than
// ending in a separator.
WriteLine($"Loot journal: {journalText.TrimEnd().Replace("\n", " / ")}; hidden when its time ran out: {!journal.gameObject.activeInHierarchy}");
WriteLine($"Material: {character.meshObj.material.name}");
// GetInt gives 0 for a key never set; the tests expect collecting part 2 to set Mapa2 to 1.
WriteLine($"Map part: bobbed up to {partTop:0.00}, Mapa2 = {PlayerPrefs.GetInt("Mapa2")}, map shown: {part.mapa.activeInHierarchy}, part gone: {GameObject.Find("Map Part") == null}");
// The clip is picked at random from three, so this line can differ between runs.
WriteLine($"Random sound: {ambience.snd.clip.name}, playing: {ambience.snd.isPlaying}");
