/*
 * Holds a fixed table of background color palettes, each a set of sky, moon, glow, mid-layer and
 * particle colors. Initialize fills the shared static list once with nineteen entries through
 * Create, in the order of the calls, so a palette's index in list is its position among those
 * calls. Callers must run Initialize before reading list, which stays null until then. No code
 * shown here changes a palette after it is built.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One palette. Each field is set once by Create and then read by whatever code picks an entry from
/// list.
/// </summary>
public class BGGraphics {
	
	/// <summary>
	/// Guards Initialize so the list is built only once; later calls return without adding
	/// duplicate entries.
	/// </summary>
	private static bool hasBeenInit = false;
	/// <summary>
	/// A fixed array of two name strings, kept apart from the palette list and not filled by
	/// Initialize.
	/// </summary>
	public static string[] BgSetNames = new string[2] { "Set1Back", "Set2Back" };
	/// <summary>
	/// Null until Initialize runs; afterwards it holds the palettes in creation order, indices 0 to
	/// 18.
	/// </summary>
	public static List<BGGraphics> list;
	/// <summary>
	/// Top and bottom sky colors come as a pair, as do the moon and particle colors; each pair is
	/// passed to Create as consecutive arguments.
	/// </summary>
	public Color skyColorTop, skyColorBottom;
	public Color moonColorTop, moonColorBottom;
	public Color glowColor;
	public Color midMainColor;
	public Color particleColorStart, particleColorEnd;
	
	/// <summary>
	/// Setting the flag at the start means a second call leaves the existing list and its nineteen
	/// entries untouched instead of rebuilding or appending.
	/// </summary>
	public static void Initialize() {
		if (hasBeenInit)
			return;
		
		hasBeenInit = true;
		// The list is created here rather than at its declaration, which is why it stays null
		// until the first initialization.
		list = new List<BGGraphics>();
		// Argument order in every call is sky top, sky bottom, moon top, moon bottom, glow, mid,
		// particle start, particle end. Every glow color in the table has alpha 0.42 while all
		// other colors are opaque. This first call becomes list[0].
		Create(new Color(0f, 1f, 0.17f, 1f), new Color(0f, 0.45f, 0.54f, 1f), new Color(0.25f, 0.78f, 0.25f, 1f), new Color(0.22f, 0.38f, 0.29f, 1f), new Color(0.53f, 1f, 0.71f, 0.42f), new Color(0.23f, 0.46f, 0.34f, 1f), new Color(0.04f, 1f, 0.6f, 1f), new Color(0.04f, 0.43f, 0.1f, 1f));
		Create(new Color(0f, 1f, 0.79f, 1f), new Color(0.36f, 0.07f, 0.49f, 1f), new Color(0.35f, 1f, 0.97f, 1f), new Color(0.29f, 0.41f, 0.63f, 1f), new Color(0f, 0.54f, 1f, 0.42f), new Color(0.13f, 0.33f, 0.52f, 1f), new Color(0.04f, 0.6f, 1f, 1f), new Color(0.11f, 0.6f, 0.42f, 1f));
		Create(new Color(1f, 0f, 0.19f, 1f), new Color(0.14f, 0f, 0.16f, 1f), new Color(0.68f, 0.16f, 0.16f, 1f), new Color(0.43f, 0.18f, 0.18f, 1f), new Color(1f, 0.2f, 0.58f, 0.42f), new Color(0.54f, 0.27f, 0.27f, 1f), new Color(1f, 0.04f, 0.04f, 1f), new Color(0.6f, 0.11f, 0.59f, 1f));
		Create(new Color(0.96f, 0.62f, 0f, 1f), new Color(0.39f, 0.14f, 0.09f, 1f), new Color(0.93f, 0.59f, 0f, 1f), new Color(1f, 0.23f, 0f, 1f), new Color(1f, 0.68f, 0.2f, 0.42f), new Color(0.57f, 0.34f, 0.17f, 1f), new Color(1f, 0.77f, 0.04f, 1f), new Color(1f, 0.59f, 0.27f, 1f));
		Create(new Color(1f, 0.4f, 0.4f, 1f), new Color(0.19f, 0.55f, 0.74f, 1f), new Color(1f, 0.43f, 0.43f, 1f), new Color(0.98f, 0.41f, 0.68f, 1f), new Color(1f, 0.48f, 0.14f, 0.42f), new Color(0.45f, 0.27f, 0.49f, 1f), new Color(0.27f, 0.7f, 1f, 1f), new Color(0.78f, 0.27f, 1f, 1f));
		Create(new Color(0.28f, 1f, 0.64f, 1f), new Color(1f, 0.6f, 0.24f, 1f), new Color(0.82f, 0.63f, 0.4f, 1f), new Color(0.18f, 0.33f, 0.25f, 1f), new Color(1f, 0.88f, 0.4f, 0.42f), new Color(0.24f, 0.35f, 0.33f, 1f), new Color(1f, 0.61f, 0.04f, 1f), new Color(0f, 0.51f, 0.49f, 1f));
		Create(new Color(0.18f, 0.66f, 0.89f, 1f), new Color(0.96f, 0.62f, 0.31f, 1f), new Color(1f, 0.76f, 0.41f, 1f), new Color(0.81f, 0.38f, 0.31f, 1f), new Color(1f, 0.6f, 0f, 0.42f), new Color(0.23f, 0.36f, 0.45f, 1f), new Color(0.04f, 0.68f, 1f, 1f), new Color(0f, 0.17f, 0.51f, 1f));
		Create(new Color(0f, 0.73f, 0.83f, 1f), new Color(1f, 0.51f, 0.48f, 1f), new Color(0.57f, 0.27f, 0.42f, 1f), new Color(0.4f, 0.49f, 0.5f, 1f), new Color(1f, 0.51f, 0.07f, 0.42f), new Color(0.4f, 0.29f, 0.42f, 1f), new Color(0.04f, 0.68f, 1f, 1f), new Color(0f, 0.17f, 0.51f, 1f));
		Create(new Color(0f, 1f, 0.88f, 1f), new Color(0.31f, 0.87f, 0.32f, 1f), new Color(0.32f, 0.66f, 1f, 1f), new Color(0.37f, 0.71f, 0.3f, 1f), new Color(0.46f, 0.82f, 1f, 0.42f), new Color(0.24f, 0.4f, 0.48f, 1f), new Color(0.04f, 0.68f, 1f, 1f), new Color(0f, 0.17f, 0.51f, 1f));
		Create(new Color(0.29f, 1f, 0.74f, 1f), new Color(1f, 0.5f, 0.28f, 1f), new Color(0.86f, 0.85f, 0.86f, 1f), new Color(0.81f, 0.4f, 0.22f, 1f), new Color(0.74f, 0.2f, 0.35f, 0.42f), new Color(0.47f, 0.38f, 0.31f, 1f), new Color(1f, 0.57f, 0.99f, 1f), new Color(1f, 0.13f, 0.22f, 1f));
		Create(new Color(0.28f, 0.59f, 0.74f, 1f), new Color(0.31f, 1f, 0.63f, 1f), new Color(0.91f, 0.65f, 1f, 1f), new Color(0.56f, 0.71f, 0.55f, 1f), new Color(0.31f, 0.31f, 1f, 0.42f), new Color(0.27f, 0.4f, 0.49f, 1f), new Color(0.16f, 0.83f, 1f, 1f), new Color(0.13f, 0.28f, 1f, 1f));
		Create(new Color(0.39f, 0.93f, 0.34f, 1f), new Color(0.33f, 0.59f, 0.69f, 1f), new Color(1f, 0.66f, 0.22f, 1f), new Color(0.5f, 0.71f, 0.76f, 1f), new Color(1f, 0.32f, 0.7f, 0.42f), new Color(0.22f, 0.39f, 0.45f, 1f), new Color(0.16f, 0.83f, 1f, 1f), new Color(0.13f, 0.28f, 1f, 1f));
		Create(new Color(0.79f, 0.79f, 0.79f, 1f), new Color(0.13f, 0.75f, 0.37f, 1f), new Color(0.87f, 0.66f, 0.5f, 1f), new Color(0.39f, 0.85f, 0.56f, 1f), new Color(1f, 0.7f, 0.15f, 0.42f), new Color(0.3f, 0.31f, 0.42f, 1f), new Color(0.16f, 0.83f, 1f, 1f), new Color(0.13f, 0.28f, 1f, 1f));
		Create(new Color(0.03f, 0.34f, 0.52f, 1f), new Color(0.22f, 1f, 0.65f, 1f), new Color(0.26f, 1f, 0.85f, 1f), new Color(0.36f, 0.5f, 0.6f, 1f), new Color(0f, 0.3f, 1f, 0.42f), new Color(0.16f, 0.31f, 0.28f, 1f), new Color(0.16f, 0.83f, 1f, 1f), new Color(0.13f, 0.28f, 1f, 1f));
		Create(new Color(0f, 0.55f, 0.65f, 1f), new Color(1f, 0.68f, 0.93f, 1f), new Color(1f, 0.92f, 0.49f, 1f), new Color(0.43f, 0.75f, 0.81f, 1f), new Color(0f, 0.3f, 1f, 0.42f), new Color(0.23f, 0.37f, 0.56f, 1f), new Color(0.16f, 0.83f, 1f, 1f), new Color(0.13f, 0.28f, 1f, 1f));
		Create(new Color(0.27f, 0.9f, 0.25f, 1f), new Color(0.6f, 1f, 0.93f, 1f), new Color(0.84f, 1f, 0.52f, 1f), new Color(0.09f, 1f, 0.77f, 1f), new Color(0f, 0.53f, 0.14f, 0.42f), new Color(0.1f, 0.32f, 0.26f, 1f), new Color(0.16f, 0.83f, 1f, 1f), new Color(0.13f, 0.28f, 1f, 1f));
		Create(new Color(0.89f, 0.01f, 0.01f, 1f), new Color(0.48f, 0.14f, 0.74f, 1f), new Color(1f, 0.58f, 0.97f, 1f), new Color(0.53f, 0.34f, 0.51f, 1f), new Color(1f, 0.13f, 0.37f, 0.42f), new Color(0.26f, 0.19f, 0.32f, 1f), new Color(0.16f, 0.83f, 1f, 1f), new Color(0.13f, 0.28f, 1f, 1f));
		Create(new Color(0.01f, 0.89f, 0.42f, 1f), new Color(0.82f, 0.34f, 0.66f, 1f), new Color(1f, 0.99f, 0.58f, 1f), new Color(0.53f, 0.34f, 0.51f, 1f), new Color(1f, 0.13f, 0.47f, 0.42f), new Color(0.14f, 0.25f, 0.31f, 1f), new Color(0.16f, 0.83f, 1f, 1f), new Color(0.13f, 0.28f, 1f, 1f));
		// Last palette, list[18]. Appending a call after it adds a new index without moving
		// existing ones, while inserting a call earlier shifts every later index by one.
		Create(new Color(1f, 0.35f, 0.6f, 1f), new Color(1f, 0.6f, 0f, 1f), new Color(1f, 0.45f, 0.21f, 1f), new Color(1f, 0.24f, 0.24f, 1f), new Color(1f, 0.78f, 0.2f, 0.42f), new Color(0.29f, 0.15f, 0.13f, 1f), new Color(1f, 0.63f, 0.16f, 1f), new Color(1f, 0.22f, 0.13f, 1f));
	}
	
	/// <summary>
	/// Builds one palette and appends it to list, so it needs list to exist, which Initialize
	/// ensures by creating it first. The entry is added before its fields are filled; because the
	/// list holds a reference, the stored entry still ends up with all eight colors.
	/// </summary>
	private static void Create(Color skyColorTop, Color skyColorBottom, Color moonColorTop, Color moonColorBottom, Color glowColor, Color midMainColor, Color particleColor, Color particleColorEnd) {
		BGGraphics graphics = new BGGraphics();
		list.Add(graphics);
		graphics.skyColorTop = skyColorTop;
		graphics.skyColorBottom = skyColorBottom;
		graphics.moonColorTop = moonColorTop;
		graphics.moonColorBottom = moonColorBottom;
		graphics.glowColor = glowColor;
		graphics.midMainColor = midMainColor;
		// The parameter named particleColor is what fills particleColorStart.
		graphics.particleColorStart = particleColor;
		graphics.particleColorEnd = particleColorEnd;
	}
}
