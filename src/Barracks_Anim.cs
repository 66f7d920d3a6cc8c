/*
 * Builds the mesh data for a 150-frame barracks sprite animation. For each frame it fills three
 * tables: a UV array, a vertex array and an alpha array. All three are filled in init, before
 * base.init() runs. A frame is a run of quads. In uvts and vertices a quad takes eight floats (x,y
 * for top-left, top-right, bottom-right, bottom-left), and in alpha it takes one 0–255 value, so
 * quad k of frame f is uvts[f][8k..8k+7], vertices[f][8k..8k+7] and alpha[f][k]. Rect and Skew
 * build single quads, Join concatenates them into one frame array, and Fill and FillOpaque repeat
 * a layout over an inclusive frame range.
 */
using UnityEngine;

public class Barracks_Anim : Anim {
	/// <summary>
	/// Builds nothing itself; every table is created in init.
	/// </summary>
	public Barracks_Anim() : base()
		{
		}
	/// <summary>
	/// Order matters here: the three outer arrays are allocated before any Fill, Join or FillOpaque
	/// writes into them, and base.init() is called only after every frame of all three tables has
	/// been assigned.
	/// </summary>
	public override void init ()
	{
		offsetY = 0;
		
		// labels and animations are read together: animations has one more entry than labels, and
		// its values line up with one-based frames. One-based 45 is index 44, where the door quads
		// first appear; 76 is index 75, where the single-quad still starts; 120 is index 119,
		// where the second door starts; 151 is one past totalFrames.
		labels = new string[] {"still1","door","still2","door2"};
		animations = new int[] {1,45,76,120,151};
		// Sizes all three outer arrays, so valid indices are 0..149; the code below assigns each
		// of those indices in uvts, vertices and alpha.
		totalFrames = 150;
		
		uvts = new float[totalFrames][];
		vertices = new float[totalFrames][];
		alpha = new int[totalFrames][];
		
		// Texture regions in 0–1 UV space, with corners in the same order Rect produces; uv0, for
		// example, spans x 0–0.12792 and y 0–0.22753. One region can be drawn several times in a
		// frame: in frames 0–43, uv0 is the first, second and fourth quad.
		float[] uv0 = {0f,0f,0.12792f,0f,0.12792f,0.22753f,0f,0.22753f};
		float[] uv1 = {0f,0.23535f,0.37207f,0.23535f,0.37207f,0.52539f,0f,0.52539f};
		float[] uv2 = {0f,0.5332f,0.04492f,0.5332f,0.04492f,0.57812f,0f,0.57812f};
		float[] uv3 = {0f,0.58593f,0.04492f,0.58593f,0.04492f,0.63085f,0f,0.63085f};
		float[] uv4 = {0f,0.63867f,0.11523f,0.63867f,0.11523f,0.86328f,0f,0.86328f};
		float[] uv5 = {0f,0.87109f,0.12792f,0.87109f,0.12792f,0.91015f,0f,0.91015f};
		float[] uv6 = {0.37988f,0f,0.43945f,0f,0.43945f,0.14746f,0.37988f,0.14746f};
		float[] uv7 = {0.37988f,0.15527f,0.48144f,0.15527f,0.48144f,0.23925f,0.37988f,0.23925f};
		float[] uv8 = {0.37988f,0.24707f,0.43945f,0.24707f,0.43945f,0.39453f,0.37988f,0.39453f};
		
		// Each list gives the quads of every frame in the inclusive range, in draw order. Frames
		// 0–2 have four quads, 3–7 add a fifth (uv2) and 8–18 have six. The vertices and alpha
		// entries for the same frames must list the same number of quads in the same order.
		Fill(uvts, 0, 2, uv0, uv0, uv1, uv0);
		Fill(uvts, 3, 7, uv0, uv0, uv1, uv0, uv2);
		Fill(uvts, 8, 18, uv0, uv0, uv1, uv0, uv3, uv2);
		Fill(uvts, 19, 27, uv0, uv0, uv1, uv0, uv3);
		Fill(uvts, 28, 30, uv0, uv0, uv1, uv0, uv3, uv2);
		Fill(uvts, 31, 43, uv0, uv0, uv1, uv0, uv2);
		// From frame 44 the fourth quad switches from uv0 to the uv4/uv5 pair, and the last quad
		// becomes uv6.
		Fill(uvts, 44, 45, uv0, uv0, uv1, uv4, uv5, uv6);
		Fill(uvts, 46, 46, uv0, uv0, uv1, uv4, uv5, uv7, uv6);
		Fill(uvts, 47, 47, uv0, uv0, uv1, uv4, uv5, uv7, uv7, uv7, uv6);
		Fill(uvts, 48, 53, uv0, uv0, uv1, uv4, uv5, uv7, uv7, uv7, uv7, uv7, uv8);
		Fill(uvts, 54, 58, uv0, uv0, uv1, uv4, uv5, uv7, uv7, uv7, uv7, uv8);
		Fill(uvts, 59, 60, uv0, uv0, uv1, uv4, uv5, uv7, uv7, uv8);
		Fill(uvts, 61, 68, uv0, uv0, uv1, uv4, uv5, uv8);
		Fill(uvts, 69, 74, uv0, uv0, uv1, uv4, uv5, uv6);
		// Frames 75–118 draw one quad only, which matches the single v6 vertex quad and the
		// one-value alpha arrays.
		Fill(uvts, 75, 118, uv0);
		// From frame 119 the uv0/uv1 backdrop quads are gone, so each second-door frame starts at
		// uv4.
		Fill(uvts, 119, 121, uv4, uv5, uv6);
		Fill(uvts, 122, 122, uv4, uv5, uv7, uv7, uv6);
		Fill(uvts, 123, 133, uv4, uv5, uv7, uv7, uv7, uv7, uv8);
		Fill(uvts, 134, 135, uv4, uv5, uv7, uv7, uv8);
		Fill(uvts, 136, 143, uv4, uv5, uv8);
		Fill(uvts, 144, 149, uv4, uv5, uv6);
		
		// These shared quads appear in many frames; Join copies their values into a new array, so
		// writing to one frame's vertices never changes another frame.
		float[] v0 = Rect(57.2f,-395.4f,209.7f,-123.1f);
		float[] v1 = Rect(-101.9f,-395.4f,50.5f,-123.1f);
		float[] v2 = Rect(-209.6f,-331f,236.2f,15.8f);
		float[] v3 = Rect(-174.4f,-366.6f,-21.9f,-94.2f);
		float[] v4 = Rect(-172.2f,-366.6f,-35.2f,-97.7f);
		float[] v5 = Rect(-174.4f,-140.4f,-21.8f,-94.2f);
		float[] v6 = Rect(-7.3f,-366.6f,145.1f,-94.2f);
		float[] v7 = Rect(-5.1f,-366.6f,131.8f,-97.7f);
		float[] v8 = Rect(-7.3f,-140.4f,145.2f,-94.2f);
		// Fully open door poses. doorLeftOpen is used in frames 57–66 and doorRightOpen in
		// 132–141. The right pose is the left one moved 166.5 in x, e.g. -35.2 + 166.5 = 131.3 and
		// -97.8 + 166.5 = 68.7.
		float[] doorLeftOpen = Skew(-35.2f,-318.9f,-97.8f,-326.6f,-149.9f,-142.2f);
		float[] doorRightOpen = Skew(131.3f,-318.9f,68.7f,-326.6f,-149.9f,-142.2f);
		
		// Frames 0–43 keep v0, v1 and v2 fixed; later quads shift by fractions of a unit each
		// frame instead of reusing v3 or the small rects.
		Fill(vertices, 0, 1, v0, v1, v2, v3);
		vertices[2] = Join(v0, v1, v2, Rect(-174.1f,-366.9f,-22.4f,-94.2f));
		vertices[3] = Join(v0, v1, v2, Rect(-173f,-367.8f,-24f,-94.2f), Rect(216.3f,-223.7f,233.4f,-206.6f));
		vertices[4] = Join(v0, v1, v2, Rect(-171.2f,-369.4f,-26.7f,-94.2f), Rect(215.1f,-224.8f,234.5f,-205.5f));
		vertices[5] = Join(v0, v1, v2, Rect(-172.9f,-367f,-24.2f,-94.2f), Rect(214f,-225.9f,235.5f,-204.4f));
		vertices[6] = Join(v0, v1, v2, Rect(-174.6f,-364.5f,-21.6f,-94.2f), Rect(212.9f,-227f,236.6f,-203.3f));
		vertices[7] = Join(v0, v1, v2, Rect(-176.3f,-362f,-19f,-94.3f), Rect(211.7f,-228.1f,237.5f,-202.3f));
		vertices[8] = Join(v0, v1, v2, Rect(-175.6f,-363.7f,-20f,-94.3f), Rect(169.8f,-262.2f,233.3f,-198.8f), Rect(210.5f,-229.2f,238.5f,-201.2f));
		vertices[9] = Join(v0, v1, v2, Rect(-175f,-364.9f,-20.8f,-94.2f), Rect(170.7f,-261.4f,232.3f,-199.7f), Rect(209.4f,-230.2f,239.5f,-200.1f));
		vertices[10] = Join(v0, v1, v2, Rect(-174.7f,-365.9f,-21.4f,-94.3f), Rect(171.5f,-260.6f,231.6f,-200.5f), Rect(208.3f,-231.3f,240.6f,-199f));
		vertices[11] = Join(v0, v1, v2, Rect(-174.5f,-366.4f,-21.7f,-94.2f), Rect(172.3f,-259.8f,230.9f,-201.2f), Rect(209.3f,-230.4f,239.7f,-199.9f));
		vertices[12] = Join(Rect(57.4f,-395.8f,209.5f,-123.1f), v1, v2, v3, Rect(172.9f,-259.2f,230.3f,-201.8f), Rect(210.3f,-229.4f,238.8f,-200.9f));
		vertices[13] = Join(Rect(58f,-396.8f,208.9f,-123.2f), v1, v2, v3, Rect(173.4f,-258.7f,229.8f,-202.3f), Rect(211.3f,-228.5f,237.9f,-201.9f));
		vertices[14] = Join(Rect(59.1f,-398.6f,207.9f,-123.3f), v1, v2, v3, Rect(173.8f,-258.3f,229.4f,-202.7f), Rect(212.3f,-227.5f,237f,-202.8f));
		vertices[15] = Join(Rect(58f,-395.8f,208.9f,-123.1f), v1, v2, v3, Rect(174.1f,-258f,229f,-203.1f), Rect(213.2f,-226.6f,236.1f,-203.8f));
		vertices[16] = Join(Rect(56.9f,-393.1f,209.9f,-122.9f), v1, v2, v3, Rect(174.4f,-257.7f,228.8f,-203.3f), Rect(214.3f,-225.6f,235.3f,-204.7f));
		vertices[17] = Join(Rect(55.8f,-390.4f,211f,-122.6f), v1, v2, v3, Rect(174.5f,-257.6f,228.6f,-203.5f), Rect(215.3f,-224.7f,234.3f,-205.6f));
		vertices[18] = Join(Rect(56.3f,-392.2f,210.5f,-122.7f), v1, v2, v3, Rect(174.5f,-257.5f,228.6f,-203.5f), Rect(216.3f,-223.7f,233.4f,-206.6f));
		vertices[19] = Join(Rect(56.7f,-393.6f,210.2f,-122.9f), v1, v2, v3, Rect(175.1f,-257f,228f,-204.1f));
		vertices[20] = Join(Rect(56.9f,-394.6f,209.9f,-123f), v1, v2, v3, Rect(175.6f,-256.5f,227.5f,-204.6f));
		vertices[21] = Join(Rect(57.1f,-395.2f,209.7f,-123f), v1, v2, v3, Rect(176.1f,-255.9f,226.9f,-205.1f));
		vertices[22] = Join(v0, v1, v2, v3, Rect(176.7f,-255.3f,226.4f,-205.6f));
		vertices[23] = Join(v0, v1, v2, v3, Rect(177.2f,-254.8f,225.8f,-206.2f));
		vertices[24] = Join(v0, v1, v2, v3, Rect(177.8f,-254.3f,225.3f,-206.8f));
		vertices[25] = Join(v0, v1, v2, v3, Rect(178.3f,-253.8f,224.8f,-207.3f));
		vertices[26] = Join(v0, v1, v2, v3, Rect(178.9f,-253.2f,224.2f,-207.8f));
		vertices[27] = Join(v0, v1, v2, v3, Rect(179.4f,-252.7f,223.7f,-208.4f));
		vertices[28] = Join(v0, v1, v2, v3, Rect(180f,-252.1f,223.2f,-208.9f), Rect(182.4f,-204.6f,199.6f,-187.4f));
		vertices[29] = Join(v0, v1, v2, v3, Rect(180.5f,-251.6f,222.6f,-209.5f), Rect(181.3f,-205.6f,200.7f,-186.3f));
		vertices[30] = Join(v0, v1, v2, v3, Rect(181.1f,-251f,222.1f,-210f), Rect(180.3f,-206.6f,201.8f,-185.1f));
		vertices[31] = Join(v0, v1, v2, v3, Rect(179.2f,-207.6f,202.9f,-183.9f));
		vertices[32] = Join(v0, Rect(-101.7f,-395.8f,50.3f,-123.1f), v2, v3, Rect(178.1f,-208.6f,203.9f,-182.8f));
		vertices[33] = Join(v0, Rect(-101f,-396.8f,49.7f,-123.2f), v2, v3, Rect(177f,-209.7f,205f,-181.7f));
		vertices[34] = Join(v0, Rect(-100f,-398.6f,48.6f,-123.3f), v2, v3, Rect(175.9f,-210.7f,206.1f,-180.5f));
		vertices[35] = Join(v0, Rect(-101.2f,-395.8f,49.9f,-123.1f), v2, v3, Rect(174.8f,-211.7f,207.1f,-179.3f));
		vertices[36] = Join(v0, Rect(-102.5f,-393.1f,51.2f,-122.8f), v2, v3, Rect(175.7f,-210.7f,206.2f,-180.3f));
		vertices[37] = Join(v0, Rect(-103.8f,-390.4f,52.5f,-122.6f), v2, v3, Rect(176.7f,-209.9f,205.2f,-181.3f));
		vertices[38] = Join(v0, Rect(-103.1f,-392.2f,51.8f,-122.7f), v2, v3, Rect(177.6f,-209f,204.2f,-182.4f));
		vertices[39] = Join(v0, Rect(-102.6f,-393.6f,51.3f,-122.9f), v2, v3, Rect(178.6f,-208.1f,203.4f,-183.4f));
		vertices[40] = Join(v0, Rect(-102.2f,-394.6f,50.8f,-123f), v2, v3, Rect(179.5f,-207.2f,202.4f,-184.4f));
		vertices[41] = Join(v0, Rect(-102f,-395.3f,50.6f,-123.1f), v2, v3, Rect(180.5f,-206.3f,201.5f,-185.4f));
		vertices[42] = Join(v0, v1, v2, v3, Rect(181.4f,-205.5f,200.5f,-186.4f));
		vertices[43] = Join(v0, v1, v2, v3, Rect(182.4f,-204.6f,199.6f,-187.4f));
		// In the first door sequence (frames 44–74), v3 is replaced by the pair v4 and v5, and the
		// last quad is the door, whose Rect or Skew changes each frame.
		vertices[44] = Join(v0, v1, v2, v4, v5, Rect(-161.9f,-326.2f,-91f,-149.5f));
		vertices[45] = Join(v0, v1, v2, v4, v5, Skew(-143.3f,-306.8f,-91.9f,-327.3f,-150.6f,-130.1f));
		vertices[46] = Join(v0, v1, v2, v4, v5, Rect(-163.9f,-264.8f,-99.4f,-209.9f), Skew(-121.9f,-300.1f,-93.1f,-327.6f,-150.9f,-123.4f));
		// Frame 47 has nine quads, 48–53 have eleven, 54–58 have ten and 59–60 have eight. Each
		// count must match the uvts list and the alpha array of the same frame.
		vertices[47] = Join(v0, v1, v2, v4, v5, Rect(-200.5f,-282.4f,-98.7f,-195.9f), Rect(-156.7f,-255.7f,-113.7f,-219.1f), Rect(-182.7f,-255.7f,-139.7f,-219.1f), Skew(-104.2f,-305.2f,-94.1f,-327.4f,-150.7f,-128.5f));
		vertices[48] = Join(v0, v1, v2, v4, v5, Rect(-231.6f,-297.4f,-98.2f,-184f), Rect(-182.7f,-255.7f,-139.7f,-219.1f), Rect(-182.7f,-255.7f,-139.7f,-219.1f), Rect(-163.2f,-256.6f,-109.6f,-211f), Rect(-197.6f,-252.3f,-143.9f,-206.7f), Skew(-85f,-305.2f,-95.1f,-327.4f,-150.7f,-128.5f));
		vertices[49] = Join(v0, v1, v2, v4, v5, Rect(-256.9f,-309.6f,-97.7f,-174.3f), Rect(-196.4f,-267.1f,-143.6f,-222.3f), Rect(-196.4f,-267.1f,-143.6f,-222.3f), Rect(-169.1f,-257.5f,-105.9f,-203.8f), Rect(-211f,-249.3f,-147.8f,-195.6f), Skew(-56.7f,-301.8f,-96.7f,-327.5f,-150.8f,-125.1f));
		// Rect is given a left (-27.3) greater than its right (-98.2). Rect keeps values as given,
		// so this quad's left and right corners trade sides compared with frame 44's door rect.
		vertices[50] = Join(v0, v1, v2, v4, v5, Rect(-276.7f,-319.1f,-97.3f,-166.7f), Rect(-208.9f,-277.6f,-147.2f,-225.2f), Rect(-208.9f,-277.6f,-147.2f,-225.2f), Rect(-174.4f,-258.2f,-102.6f,-197.2f), Rect(-223f,-246.6f,-151.3f,-185.6f), Rect(-27.3f,-326.2f,-98.2f,-149.5f));
		vertices[51] = Join(v0, v1, v2, v4, v5, Rect(-290.8f,-326f,-97.1f,-161.3f), Rect(-220.1f,-287f,-150.4f,-227.8f), Rect(-220.1f,-287f,-150.4f,-227.8f), Rect(-179f,-258.9f,-99.7f,-191.5f), Rect(-233.6f,-244.2f,-154.3f,-176.8f), Skew(-30.6f,-322.6f,-98.1f,-326.4f,-149.7f,-145.9f));
		vertices[52] = Join(v0, v1, v2, v4, v5, Rect(-299.3f,-330f,-96.9f,-158.1f), Rect(-230.2f,-295.5f,-153.3f,-230.2f), Rect(-230.2f,-295.5f,-153.3f,-230.2f), Rect(-183f,-259.5f,-97.2f,-186.5f), Rect(-242.9f,-242.1f,-157f,-169.2f), Skew(-34.1f,-319.3f,-97.9f,-326.6f,-149.9f,-142.6f));
		vertices[53] = Join(v0, v1, v2, v4, v5, Rect(-302.1f,-331.4f,-96.9f,-157f), Rect(-239.2f,-303f,-155.9f,-232.2f), Rect(-239.2f,-303f,-155.9f,-232.2f), Rect(-186.4f,-260f,-95f,-182.3f), Rect(-250.6f,-240.4f,-159.2f,-162.7f), Skew(-37.7f,-316.2f,-97.7f,-326.8f,-150.1f,-139.6f));
		vertices[54] = Join(v0, v1, v2, v4, v5, Rect(-246.9f,-309.4f,-158.2f,-234f), Rect(-246.9f,-309.4f,-158.2f,-234f), Rect(-189.2f,-260.3f,-93.3f,-178.8f), Rect(-257f,-238.9f,-161f,-157.4f), Skew(-37f,-317.1f,-97.7f,-326.7f,-150f,-140.4f));
		vertices[55] = Join(v0, v1, v2, v4, v5, Rect(-253.5f,-314.9f,-160f,-235.5f), Rect(-253.5f,-314.9f,-160f,-235.5f), Rect(-191.4f,-260.7f,-92f,-176.2f), Rect(-261.9f,-237.8f,-162.5f,-153.3f), Skew(-36.4f,-317.7f,-97.7f,-326.7f,-150f,-141f));
		vertices[56] = Join(v0, v1, v2, v4, v5, Rect(-258.8f,-319.4f,-161.5f,-236.8f), Rect(-258.8f,-319.4f,-161.5f,-236.8f), Rect(-192.9f,-261f,-91f,-174.3f), Rect(-265.4f,-237.1f,-163.5f,-150.4f), Skew(-35.8f,-318.4f,-97.8f,-326.6f,-149.9f,-141.7f));
		vertices[57] = Join(v0, v1, v2, v4, v5, Rect(-262.9f,-322.9f,-162.7f,-237.8f), Rect(-262.9f,-322.9f,-162.7f,-237.8f), Rect(-193.8f,-261f,-90.4f,-173.1f), Rect(-267.6f,-236.5f,-164.1f,-148.6f), doorLeftOpen);
		vertices[58] = Join(v0, v1, v2, v4, v5, Rect(-265.9f,-325.4f,-163.6f,-238.5f), Rect(-265.9f,-325.4f,-163.6f,-238.5f), Rect(-194.2f,-261.1f,-90.2f,-172.7f), Rect(-268.3f,-236.4f,-164.3f,-148f), doorLeftOpen);
		vertices[59] = Join(v0, v1, v2, v4, v5, Rect(-267.7f,-326.9f,-164.1f,-238.9f), Rect(-267.7f,-326.9f,-164.1f,-238.9f), doorLeftOpen);
		vertices[60] = Join(v0, v1, v2, v4, v5, Rect(-268.3f,-327.4f,-164.3f,-239f), Rect(-268.3f,-327.4f,-164.3f,-239f), doorLeftOpen);
		Fill(vertices, 61, 66, v0, v1, v2, v4, v5, doorLeftOpen);
		vertices[67] = Join(v0, v1, v2, v4, v5, Skew(-61.3f,-311.9f,-96.4f,-327f,-150.3f,-135.2f));
		vertices[68] = Join(v0, v1, v2, v4, v5, Skew(-85f,-305.2f,-95.1f,-327.4f,-150.7f,-128.5f));
		vertices[69] = Join(v0, v1, v2, v4, v5, Skew(-116.9f,-300.4f,-93.4f,-327.6f,-150.9f,-123.7f));
		vertices[70] = Join(v0, v1, v2, v4, v5, Skew(-148.5f,-310.5f,-91.7f,-327.1f,-150.4f,-133.8f));
		vertices[71] = Join(v0, v1, v2, v4, v5, Rect(-161.9f,-326.2f,-91f,-149.5f));
		vertices[72] = Join(v0, v1, v2, Rect(-173f,-364f,-34.8f,-97.7f), Rect(-175.2f,-140f,-21.4f,-94.2f), Rect(-164.4f,-324.1f,-90.1f,-149f));
		vertices[73] = Join(v0, v1, v2, Rect(-173f,-364f,-34.8f,-97.7f), Rect(-175.2f,-140f,-21.4f,-94.2f), Rect(-163.1f,-325.1f,-90.5f,-149.3f));
		vertices[74] = Join(v0, v1, v2, v4, v5, Rect(-161.9f,-326.2f,-91f,-149.5f));
		// Frames 75–96 and 107–118 reuse v6 unchanged; frames 97–106 in between use slightly
		// resized copies of it.
		Fill(vertices, 75, 96, v6);
		vertices[97] = Rect(-7.1f,-366.9f,144.7f,-94.2f);
		vertices[98] = Rect(-6.4f,-367.8f,143.7f,-94.2f);
		vertices[99] = Rect(-5.4f,-369.4f,142f,-94.2f);
		vertices[100] = Rect(-6.2f,-367f,143.4f,-94.2f);
		vertices[101] = Rect(-7.1f,-364.5f,144.8f,-94.2f);
		vertices[102] = Rect(-7.9f,-362f,146.2f,-94.3f);
		vertices[103] = Rect(-7.7f,-363.7f,145.8f,-94.2f);
		vertices[104] = Rect(-7.5f,-364.9f,145.5f,-94.2f);
		vertices[105] = Rect(-7.4f,-365.8f,145.4f,-94.2f);
		vertices[106] = Rect(-7.3f,-366.4f,145.2f,-94.2f);
		Fill(vertices, 107, 118, v6);
		// The second door sequence repeats the door geometry of frames 44–74 moved 166.5 in x,
		// e.g. frame 44's -161.9 becomes 4.6 here. It is drawn over v7/v8 instead of the v0/v1/v2
		// backdrop.
		vertices[119] = Join(v7, v8, Rect(4.6f,-326.2f,75.5f,-149.5f));
		vertices[120] = Join(v7, v8, Skew(23.2f,-306.7f,74.6f,-327.3f,-150.6f,-130f));
		vertices[121] = Join(v7, v8, Skew(44.6f,-300.2f,73.4f,-327.6f,-150.9f,-123.5f));
		vertices[122] = Join(v7, v8, Rect(9.8f,-255.7f,52.8f,-219.1f), Rect(-16.1f,-255.7f,26.8f,-219.1f), Skew(62.3f,-305.2f,72.4f,-327.4f,-150.7f,-128.5f));
		vertices[123] = Join(v7, v8, Rect(-16.1f,-255.7f,26.8f,-219.1f), Rect(-16.1f,-255.7f,26.8f,-219.1f), Rect(3.3f,-256.6f,56.9f,-211f), Rect(-31f,-252.3f,22.6f,-206.7f), Skew(81.5f,-305.2f,71.4f,-327.4f,-150.7f,-128.5f));
		vertices[124] = Join(v7, v8, Rect(-29.8f,-267.1f,22.9f,-222.3f), Rect(-29.8f,-267.1f,22.9f,-222.3f), Rect(-2.5f,-257.5f,60.6f,-203.8f), Rect(-44.4f,-249.3f,18.7f,-195.6f), Skew(109.8f,-301.8f,69.8f,-327.5f,-150.8f,-125.1f));
		vertices[125] = Join(v7, v8, Rect(-42.2f,-277.6f,19.3f,-225.2f), Rect(-42.2f,-277.6f,19.3f,-225.2f), Rect(-7.8f,-258.2f,63.9f,-197.2f), Rect(-56.4f,-246.6f,15.2f,-185.6f), Rect(139.2f,-326.2f,68.3f,-149.5f));
		vertices[126] = Join(v7, v8, Rect(-53.5f,-287f,16.1f,-227.8f), Rect(-53.5f,-287f,16.1f,-227.8f), Rect(-12.4f,-258.9f,66.8f,-191.5f), Rect(-67.1f,-244.2f,12.1f,-176.8f), Skew(135.9f,-322.6f,68.4f,-326.4f,-149.7f,-145.9f));
		vertices[127] = Join(v7, v8, Rect(-63.7f,-295.5f,13.1f,-230.2f), Rect(-63.7f,-295.5f,13.1f,-230.2f), Rect(-16.4f,-259.5f,69.3f,-186.5f), Rect(-76.2f,-242.1f,9.5f,-169.2f), Skew(132.4f,-319.3f,68.6f,-326.6f,-149.9f,-142.6f));
		vertices[128] = Join(v7, v8, Rect(-72.5f,-303f,10.6f,-232.2f), Rect(-72.5f,-303f,10.6f,-232.2f), Rect(-19.9f,-260f,71.4f,-182.3f), Rect(-84.1f,-240.4f,7.2f,-162.7f), Skew(128.8f,-316.2f,68.8f,-326.8f,-150.1f,-139.6f));
		vertices[129] = Join(v7, v8, Rect(-80.3f,-309.4f,8.3f,-234f), Rect(-80.3f,-309.4f,8.3f,-234f), Rect(-22.7f,-260.3f,73.2f,-178.8f), Rect(-90.4f,-238.9f,5.4f,-157.4f), Skew(129.4f,-317.1f,68.8f,-326.8f,-150.1f,-140.4f));
		vertices[130] = Join(v7, v8, Rect(-86.9f,-314.9f,6.5f,-235.5f), Rect(-86.9f,-314.9f,6.5f,-235.5f), Rect(-24.8f,-260.7f,74.5f,-176.2f), Rect(-95.3f,-237.8f,4f,-153.3f), Skew(130f,-317.8f,68.7f,-326.7f,-150f,-141.1f));
		vertices[131] = Join(v7, v8, Rect(-92.2f,-319.4f,4.9f,-236.8f), Rect(-92.2f,-319.4f,4.9f,-236.8f), Rect(-26.4f,-261f,75.5f,-174.3f), Rect(-98.9f,-237.1f,3f,-150.4f), Skew(130.7f,-318.4f,68.7f,-326.6f,-149.9f,-141.7f));
		vertices[132] = Join(v7, v8, Rect(-96.3f,-322.9f,3.8f,-237.8f), Rect(-96.3f,-322.9f,3.8f,-237.8f), Rect(-27.2f,-261f,76.1f,-173.1f), Rect(-100.9f,-236.5f,2.4f,-148.6f), doorRightOpen);
		vertices[133] = Join(v7, v8, Rect(-99.3f,-325.4f,2.9f,-238.5f), Rect(-99.3f,-325.4f,2.9f,-238.5f), Rect(-27.6f,-261.1f,76.3f,-172.7f), Rect(-101.7f,-236.4f,2.2f,-148f), doorRightOpen);
		vertices[134] = Join(v7, v8, Rect(-101.1f,-326.9f,2.4f,-238.9f), Rect(-101.1f,-326.9f,2.4f,-238.9f), doorRightOpen);
		vertices[135] = Join(v7, v8, Rect(-101.7f,-327.4f,2.2f,-239f), Rect(-101.7f,-327.4f,2.2f,-239f), doorRightOpen);
		Fill(vertices, 136, 141, v7, v8, doorRightOpen);
		vertices[142] = Join(v7, v8, Skew(105.2f,-311.9f,70.1f,-327f,-150.3f,-135.2f));
		vertices[143] = Join(v7, v8, Skew(81.5f,-305.2f,71.4f,-327.4f,-150.7f,-128.5f));
		vertices[144] = Join(v7, v8, Skew(49.6f,-300.4f,73.1f,-327.6f,-150.9f,-123.7f));
		vertices[145] = Join(v7, v8, Skew(18f,-310.5f,74.8f,-327.1f,-150.4f,-133.8f));
		vertices[146] = Join(v7, v8, Rect(4.6f,-326.2f,75.5f,-149.5f));
		vertices[147] = Join(Rect(-6f,-364.9f,131.7f,-97.7f), Rect(-8.1f,-140.1f,145.2f,-94.2f), Rect(2.1f,-324.1f,76.4f,-149f));
		vertices[148] = Join(Rect(-6f,-364.9f,131.7f,-97.7f), Rect(-8.1f,-140.1f,145.2f,-94.2f), Rect(3.7f,-325.1f,76.3f,-149.3f));
		vertices[149] = Join(v7, v8, Rect(5.1f,-326.2f,76f,-149.5f));
		
		// The third argument is the quad count of those frames: four for 0–2, then five once the
		// small uv2 quad appears in 3–7.
		FillOpaque(0, 2, 4);
		FillOpaque(3, 7, 5);
		// The eleven values go to frames 8..18 as the fifth quad's alpha while the sixth stays at
		// 255. For example, i = 0 gives alpha[8] a fifth value of 0, and i = 10 gives alpha[18]
		// 255.
		int[] fadeIn = {0,48,91,130,163,191,214,232,245,252,255};
		for (int i = 0; i < fadeIn.Length; i++)
		{
			alpha[8 + i] = new int[] {255,255,255,255,fadeIn[i],255};
		}
		// Frames 19..27 have five quads, so the fading quad is now the last entry. It drops from
		// 234 at frame 19 to 63 at frame 27.
		int[] fadeOut = {234,212,191,170,148,127,106,84,63};
		for (int i = 0; i < fadeOut.Length; i++)
		{
			alpha[19 + i] = new int[] {255,255,255,255,fadeOut[i]};
		}
		// The same fade continues (42, 20, 0) while a sixth, opaque quad is present again.
		alpha[28] = new int[] {255,255,255,255,42,255};
		alpha[29] = new int[] {255,255,255,255,20,255};
		alpha[30] = new int[] {255,255,255,255,0,255};
		FillOpaque(31, 43, 5);
		FillOpaque(44, 45, 6);
		FillOpaque(46, 46, 7);
		// Values follow quad order. Entry 5 is the first uv7 quad, which fades from 187 here to 0
		// by frame 53. Later entries fade in pairs, matching the duplicated rects in vertices,
		// such as 211/211 in frame 48.
		alpha[47] = new int[] {255,255,255,255,255,187,255,255,255};
		alpha[48] = new int[] {255,255,255,255,255,130,255,255,211,211,255};
		alpha[49] = new int[] {255,255,255,255,255,83,214,214,170,170,255};
		alpha[50] = new int[] {255,255,255,255,255,46,177,177,134,134,255};
		alpha[51] = new int[] {255,255,255,255,255,20,143,143,103,103,255};
		alpha[52] = new int[] {255,255,255,255,255,4,113,113,75,75,255};
		alpha[53] = new int[] {255,255,255,255,255,0,86,86,52,52,255};
		// The quad count falls to ten, and the two pairs fade until 0 in frame 58. Frames 59–60
		// keep one pair with eight quads, ending at 0.
		alpha[54] = new int[] {255,255,255,255,255,63,63,33,33,255};
		alpha[55] = new int[] {255,255,255,255,255,43,43,18,18,255};
		alpha[56] = new int[] {255,255,255,255,255,27,27,7,7,255};
		alpha[57] = new int[] {255,255,255,255,255,15,15,1,1,255};
		alpha[58] = new int[] {255,255,255,255,255,6,6,0,0,255};
		alpha[59] = new int[] {255,255,255,255,255,1,1,255};
		alpha[60] = new int[] {255,255,255,255,255,0,0,255};
		FillOpaque(61, 74, 6);
		// Each of the single-quad frames 75–118 gets one opaque value.
		FillOpaque(75, 118, 1);
		FillOpaque(119, 121, 3);
		FillOpaque(122, 122, 5);
		// Two pairs of quads fade per frame, with the same values as the pairs in frames 49–60,
		// e.g. 214/214 and 170/170 here and in alpha[49].
		alpha[123] = new int[] {255,255,255,255,211,211,255};
		alpha[124] = new int[] {255,255,214,214,170,170,255};
		alpha[125] = new int[] {255,255,177,177,134,134,255};
		alpha[126] = new int[] {255,255,143,143,103,103,255};
		alpha[127] = new int[] {255,255,113,113,75,75,255};
		alpha[128] = new int[] {255,255,86,86,52,52,255};
		alpha[129] = new int[] {255,255,63,63,33,33,255};
		alpha[130] = new int[] {255,255,43,43,18,18,255};
		alpha[131] = new int[] {255,255,27,27,7,7,255};
		alpha[132] = new int[] {255,255,15,15,1,1,255};
		alpha[133] = new int[] {255,255,6,6,0,0,255};
		// With five quads, only the pair at entries 2 and 3 is left, and it reaches 0.
		alpha[134] = new int[] {255,255,1,1,255};
		alpha[135] = new int[] {255,255,0,0,255};
		FillOpaque(136, 149, 3);
		
		// Runs only after every frame in uvts, vertices and alpha has been assigned.
		base.init();
	}
	
	/// <summary>
	/// Builds an axis-aligned quad from two corners without sorting them. Rect(57.2, -395.4, 209.7,
	/// -123.1) gives {57.2,-395.4, 209.7,-395.4, 209.7,-123.1, 57.2,-123.1}.
	/// </summary>
	private static float[] Rect(float left, float top, float right, float bottom)
	{
		return new float[] {left, top, right, top, right, bottom, left, bottom};
	}
	
	/// <summary>
	/// Like Rect, but each vertical edge has its own top and bottom, so the top and bottom edges
	/// can slope while the left and right edges stay vertical.
	/// </summary>
	private static float[] Skew(float left, float topLeft, float right, float topRight, float bottomRight, float bottomLeft)
	{
		return new float[] {left, topLeft, right, topRight, right, bottomRight, left, bottomLeft};
	}
	
	/// <summary>
	/// Concatenates the parts in argument order. The first pass sums the lengths and the second
	/// copies each part after the previous one. With no parts the result is an empty array; a null
	/// part throws at part.Length.
	/// </summary>
	private static float[] Join(params float[][] parts)
	{
		int length = 0;
		foreach (float[] part in parts)
		{
			length += part.Length;
		}
		float[] result = new float[length];
		int offset = 0;
		foreach (float[] part in parts)
		{
			// offset is the running total of earlier lengths, so Join(v0, v1) puts v1 at indices
			// 8..15 of a 16-float array.
			System.Array.Copy(part, 0, result, offset, part.Length);
			offset += part.Length;
		}
		return result;
	}
	
	/// <summary>
	/// Range is inclusive of both ends; if first &gt; last nothing is written. Join runs once per
	/// frame, so every frame in the range gets its own array rather than a shared one. An index
	/// outside frames throws IndexOutOfRangeException.
	/// </summary>
	private static void Fill(float[][] frames, int first, int last, params float[][] parts)
	{
		for (int i = first; i <= last; i++)
		{
			frames[i] = Join(parts);
		}
	}
	
	/// <summary>
	/// Writes to the instance field alpha, so it needs the allocation in init to have run first. It
	/// creates a new array of count values, all 255, for each frame from first to last inclusive.
	/// </summary>
	private void FillOpaque(int first, int last, int count)
	{
		for (int i = first; i <= last; i++)
		{
			int[] values = new int[count];
			for (int j = 0; j < count; j++)
			{
				values[j] = 255;
			}
			alpha[i] = values;
		}
	}
}
