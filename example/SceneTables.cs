// The scene tables read off the scripts: each level's hidden objects, Object_1 … Object_42 in order,
// and each round script's hiddenObjectsInThisGame as numbers N of Object_N.
using System.Collections.Generic;

/// <summary>
/// Lookup tables keyed by level word ("One" … "Ten") and by round script name. Launch and Program
/// read slots, and the LevelScene constructor reads objects and rounds. A level's slots entry gives
/// its world and then the GeneralSettings index chosen without and with time attack. For "Seven",
/// {2, 2, 3} sets world 2 and world2CurrentLevel to 2, or to 3 in time attack. The third value is
/// -1 only for "One", which Program refuses in time-attack mode.
/// </summary>
static class SceneTables
{
	// Level: its world, its slot in GeneralSettings' arrays and its time-attack slot (-1: none).
	public static readonly Dictionary<string, int[]> slots = new Dictionary<string, int[]>
	{
		["One"] = new[] { 1, 0, -1 }, ["Two"] = new[] { 1, 1, 2 }, ["Three"] = new[] { 1, 3, 4 }, ["Four"] = new[] { 1, 5, 6 },
		["Five"] = new[] { 1, 7, 8 }, ["Six"] = new[] { 2, 0, 1 }, ["Seven"] = new[] { 2, 2, 3 }, ["Eight"] = new[] { 2, 4, 5 },
		["Nine"] = new[] { 2, 6, 7 }, ["Ten"] = new[] { 2, 8, 9 }
	};

	/// <summary>
	/// The key at position n of a level's array becomes Object_n's hiddenObjectName, at the grid
	/// place that the LevelScene constructor works out from n. In "One", the 26th key, "Photo
	/// Camera", becomes Object_26 at (450, 350). The same key may appear in several levels, since
	/// each level builds its own objects. The array length sets how many objects a level gets, so
	/// every number in rounds must stay within it.
	/// </summary>
	public static readonly Dictionary<string, string[]> objects = new Dictionary<string, string[]>
	{
		["One"] = new[] { "Angel", "White Umbrella", "Crown", "Security Camera", "Ribbon", "Poison", "Cat", "Knife", "Buddha", "Snail", "Compass", "Corn", "Cheese", "Pomegranate", "Hamburger", "Peaches", "Coconut", "Penguin", "Ship", "Airplane", "Tank", "Totem", "Hat", "Accordion", "Clock", "Photo Camera", "Grapes", "Teapot", "Clef", "Chair", "Pizza", "Chess Piece", "Glove", "Banana", "Shoe", "Fountain Pen", "Axe", "Yellow Rose", "Mushroom", "Paintbrush", "Dog", "Dart Board" },
		["Two"] = new[] { "Angel", "Snake", "Anchor", "Bell", "Dove", "Pharaoh", "Parrot", "Apple", "Mace", "Car", "Glass", "Drum", "Hand Fan", "Ship", "Pineapple", "Lemons", "Wrench", "Red Rose", "Guitar", "Fish", "Turtle", "Painting Knife", "Beer", "Greek Statue", "Starfish", "Helmet", "Spider", "Babushka Doll", "Grapes", "Daisy", "Ball", "Dog", "Globe", "Ice Cream", "Horse", "Rabbit", "Rat", "Lizard", "Clock", "Salami", "Bowling Pin", "Letter" },
		["Three"] = new[] { "Horse", "Eagle", "Security Camera", "Clock", "Sculpture", "Dog", "Chair", "Fish", "Playing Cards", "Fly", "Frog", "Tomato", "Boxing Gloves", "Work Bag", "Bucket", "Oranges", "Ship", "Clover", "Glass", "Cauliflower", "Coconut", "Dreamcatcher", "Penguin", "Skateboard", "Hamburger", "Drum", "Ribbon", "Book", "Hat", "Bananas", "Corn", "Egg", "Banjo", "Shovel", "Meat", "Pizza", "Tulip", "Bottle", "Airplane", "Knight Armor", "Ice Cream", "Rake" },
		["Four"] = new[] { "White Roses", "Mask", "Comb", "Anchor", "Clock", "Key", "Shovel", "Faucet", "Wreath", "Nest", "Bell", "Target", "Lobster", "Hand Grenade", "Cigar", "Coins", "Spyglass", "Heart", "Record", "Angels", "Cocktail", "Drum", "Firelock", "Rope", "Car", "Billiard Ball", "Book", "Saber", "Bread", "Backpack", "Butterfly", "Chinese Doll", "French Horn", "Buddha", "Lizard", "Letter K", "Hammer", "Sandwich", "Baseball Glove", "Rabbit", "Umbrella", "Pipe" },
		["Five"] = new[] { "Golden Frame", "Mask", "Guitar", "Pitcher", "Vase", "Jam Jar", "Angel", "Parrot", "Ballet Shoes", "Bells", "Books", "Shewing Machine", "Timer", "Cocktail", "Coffee", "Raspberry", "Shaving Brush", "Cherries", "Cupcake", "Monkey", "Hat", "Ship", "Present", "Ballet Dancer", "Clown", "Binoculars", "Butterfly", "Goblet", "Microscope", "Santa Claus", "Frog", "Oranges", "Bottle", "Cat", "Bunny", "Red Rose", "Perfume", "Owl", "Lipstick", "Pipe", "Yellow Roses", "Umbrella" },
		["Six"] = new[] { "Angel", "Swan", "Balloon", "White Umbrella", "Baby Stroller", "Pineapple", "Clown", "Globe", "Watering Can", "Ducks", "Moth", "Raven", "Rabbit", "Pitcher", "Teddy Bear", "Hand Fan", "Daisies", "Strawberries", "Ballet Shoes", "Orange", "Pearl", "Present", "Roses", "Roller Skates", "Treasure Chest", "Mushrooms", "Bell", "Spyglass", "Coins", "Croissant", "Train", "Broom", "Cat", "Perfume", "Lion", "Black Umbrella", "Horse", "Humburger", "Keys", "Accordion", "Books", "Firelock" },
		["Seven"] = new[] { "Monkey", "Moon", "Flying Carpet", "Owls", "Seagull", "Pitcher", "Seashell", "Cake", "Mask", "Books", "Coins", "Hair Brush", "Angel", "Ladybug", "Salt and Pepper", "Violin", "Grasshopper", "Photo Camera", "Saxophone", "Lamp", "Hat", "Letter", "Present", "Shoe", "Frog", "Snake", "Pinecone", "Ice Cream", "Apples", "Locomotive", "Buddha", "Tulips", "Knife", "Woodpecker", "Globe", "Iron", "Peaches", "Dog", "Sunflowers", "Cash Register", "Lizard", "Twine" },
		["Eight"] = new[] { "Butterfly", "Clock", "Pigeon", "Cat", "Angel", "Parrot", "Teddy Bears", "Ship", "Shoes", "Radio", "Mask", "Heart Box", "Pipe", "Bee", "White Rose", "Seashell", "Book", "Hat", "Bricks", "Bullets", "Crown", "Duck", "Key", "Telephone", "Hummingbird", "Wreath", "Cigar", "Knight Armor", "Gramophone", "Chess piece", "Pen", "Saddle", "Frog", "Umbrella", "Rat", "Matches", "Christmas Ornament", "Thread", "Hookah", "Knife", "Bird Cage", "Pitcher" },
		["Nine"] = new[] { "Pine Cones", "Mushrooms", "Teddy Bear", "Pearl", "Hot Dog", "Clown", "Harlequin", "White Umbrella", "Key", "Bunny", "Binoculars", "Bottle", "Shoe", "Globe", "Books", "Crow", "Antlers", "Pears", "Mask", "Tractor", "Spyglass", "Sheep", "French Fries", "Angel", "Giraffe", "Pancakes", "Cocktail", "Guitar", "Ballet Dancer", "Grapes", "Helmet", "Microscope", "Firelock", "Hand Fan", "Chinese Doll", "Lipstick", "Sunflowers", "Ship", "Dog", "Watering Can", "Yellow Rose", "Pineapple" },
		["Ten"] = new[] { "Apple", "Eagle", "Photo Camera", "Watermelon", "Car", "Ship", "Fish", "Butterfly", "Frog", "Clock", "Radio", "Saxophone", "Helmet", "Gray Bear", "Coconut", "Starfish", "Vase", "Hat", "Violin", "Spade", "Pliers", "Carrots", "Moon", "Letter M", "Pinecone", "Chair", "Movie Projector", "Bat", "Arrow", "Funnel", "Bracelet", "Broccoli", "Oranges", "Motorbike", "Fawn", "Umbrella", "Chilly Pepper", "Lion", "Shell", "Lizard", "Beetle", "Tape Measure" },
	};

	/// <summary>
	/// Keys follow the constructor's names: "Level" + level word + "Game" + round word, or +
	/// "TimeAttack". Each number n stands for Object_n, and the order given is the order of
	/// hiddenObjectsInThisGame, so LevelOneGameTwo's array begins with Object_19 and then Object_9.
	/// A number larger than the level's object count makes GetChild fail. A round whose script type
	/// exists but has no entry here makes the constructor throw. An entry whose script is not found
	/// is never read. LevelTwoGameFive lists 12 objects.
	/// </summary>
	public static readonly Dictionary<string, int[]> rounds = new Dictionary<string, int[]>
	{
		["LevelOneGameOne"] = new[] { 21, 22, 26, 32 },
		["LevelOneGameTwo"] = new[] { 19, 9, 10, 22, 23, 26 },
		["LevelOneGameThree"] = new[] { 3, 4, 8, 13, 16, 19, 23, 25 },
		["LevelOneGameFour"] = new[] { 3, 6, 7, 11, 12, 17, 20, 25, 30, 15 },
		["LevelOneGameFive"] = new[] { 1, 2, 5, 7, 12, 18, 24, 27, 28, 31, 14, 29 },
		["LevelOneGameSix"] = new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42 },
		["LevelTwoGameTwo"] = new[] { 3, 4, 10, 12, 20, 28 },
		["LevelTwoGameFive"] = new[] { 1, 2, 5, 6, 8, 13, 16, 21, 24, 25, 29, 31 },
		["LevelTwoTimeAttack"] = new[] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 17, 18, 19, 20, 21, 24, 27, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42 },
		["LevelThreeGameOne"] = new[] { 13, 15, 17, 26 },
		["LevelThreeGameTwo"] = new[] { 6, 13, 17, 29, 31, 10 },
		["LevelThreeGameThree"] = new[] { 6, 10, 14, 16, 20, 23, 25, 27 },
		["LevelThreeGameFour"] = new[] { 1, 3, 5, 7, 8, 9, 16, 19, 20, 28 },
		["LevelThreeGameFive"] = new[] { 21, 1, 2, 4, 5, 11, 12, 18, 22, 24, 32, 30 },
		["LevelThreeGameSix"] = new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32 },
		["LevelThreeTimeAttack"] = new[] { 1, 2, 3, 4, 5, 8, 10, 11, 12, 14, 20, 21, 22, 23, 24, 25, 18, 27, 19, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42 },
		["LevelFourGameOne"] = new[] { 20, 23, 25, 29 },
		["LevelFourGameTwo"] = new[] { 5, 10, 19, 24, 25, 29 },
		["LevelFourGameThree"] = new[] { 4, 10, 11, 12, 15, 19, 30, 32 },
		["LevelFourGameFour"] = new[] { 1, 4, 12, 14, 16, 21, 22, 27, 31, 9 },
		["LevelFourGameFive"] = new[] { 8, 2, 3, 6, 7, 13, 14, 17, 18, 26, 27, 28 },
		["LevelFourGameSix"] = new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32 },
		["LevelFourTimeAttack"] = new[] { 1, 3, 4, 5, 6, 8, 9, 10, 11, 12, 13, 14, 16, 18, 19, 20, 21, 23, 28, 29, 30, 31, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42 },
		["LevelFiveGameOne"] = new[] { 12, 19, 28, 29 },
		["LevelFiveGameFour"] = new[] { 4, 6, 9, 11, 13, 20, 22, 23, 26, 31 },
		["LevelFiveGameFive"] = new[] { 1, 2, 3, 4, 7, 10, 14, 15, 17, 25, 26, 30 },
		["LevelSixGameTwo"] = new[] { 8, 10, 18, 20, 22, 32 },
		["LevelSixGameThree"] = new[] { 7, 10, 16, 20, 5, 23, 28, 30 },
		["LevelSixGameSix"] = new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32 },
		["LevelEightGameTwo"] = new[] { 3, 7, 13, 17, 19, 26 },
		["LevelEightGameThree"] = new[] { 2, 4, 5, 9, 13, 15, 19, 21 },
		["LevelEightGameSix"] = new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32 },
		["LevelTenGameOne"] = new[] { 11, 8, 16, 27 },
		["LevelTenGameTwo"] = new[] { 19, 3, 14, 25, 27, 11 },
		["LevelTenGameThree"] = new[] { 2, 5, 14, 31, 7, 19, 9, 12 },
		["LevelTenGameFour"] = new[] { 28, 21, 4, 6, 26, 31, 32, 9, 30, 17 },
		["LevelTenGameFive"] = new[] { 1, 4, 6, 10, 13, 15, 18, 20, 22, 23, 24, 29 },
		["LevelTenGameSix"] = new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32 },
		["LevelTenTimeAttack"] = new[] { 1, 2, 3, 4, 5, 6, 8, 9, 10, 11, 15, 18, 19, 20, 22, 23, 25, 26, 27, 28, 29, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42 },
	};
}
