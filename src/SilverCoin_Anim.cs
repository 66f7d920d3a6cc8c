/// <summary>
/// Builds the per-frame geometry for a 43-frame sequence filed under the single label "still".
/// Every frame carries the same base rectangle, given as four corner positions in vertices and four
/// matching normalized coordinates in uvts. Frames 14 through 21 also carry a second rectangle,
/// which starts small near the base's minimum corner, widens to about 41 units across and shrinks
/// again as it moves toward the opposite corner. The two jagged arrays are parallel and indexed by
/// frame, and init fills both completely before handing over to base.init.
/// </summary>
public class SilverCoin_Anim : Anim
{
	/// <summary>
	/// The constructor does no setup of its own; this class assigns its frame data only in init.
	/// </summary>
	public SilverCoin_Anim()
	{
	}

	/// <summary>
	/// Assigns every field this class uses and calls base.init as the final step, so the order of
	/// the assignments above that call does not matter.
	/// </summary>
	public override void init()
	{
		this.offsetY = 0f;
		this.labels = new string[]
		{
			"still"
		};
		// The second value, 43, matches totalFrames and the number of frames filled below. If
		// frames are added or removed, all three must change together.
		this.animations = new int[]
		{
			1,
			43
		};
		// Sizes both outer arrays; every index from 0 through 42 is assigned below, so no frame
		// entry is left null.
		this.totalFrames = 43;
		// Each uvts entry is a flat list of (u, v) pairs, one pair per corner.
		this.uvts = new float[this.totalFrames][];
		// Each vertices entry is a flat list of (x, y) pairs in the same corner order as the uvts
		// entry with the same index. Both arrays for a frame therefore need equal length: 8 floats
		// for one rectangle, 16 for two.
		this.vertices = new float[this.totalFrames][];
		// The base rectangle walks its corners as (0, 0), (0.408, 0), (0.408, 0.400), (0, 0.400),
		// covering about 41% by 40% of the 0-to-1 range. Frames 0 through 13 and 22 through 42
		// repeat exactly these eight values.
		this.uvts[0] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		// Each frame gets its own array instance with identical values rather than a shared one,
		// so editing one frame's array leaves the others untouched.
		this.uvts[1] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[2] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[3] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[4] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[5] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[6] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[7] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[8] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[9] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[10] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[11] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[12] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[13] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		// From here through frame 21 each entry holds 16 floats: the same base rectangle first,
		// then a second rectangle. Its coordinates lie wholly outside the base region; here u
		// starts at 0.4238, past the base's 0.408 edge, so it reads a different area.
		this.uvts[14] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f,
			0.42382812f,
			0f,
			0.5371094f,
			0f,
			0.5371094f,
			0.11328125f,
			0.42382812f,
			0.11328125f
		};
		this.uvts[15] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f,
			0.5527344f,
			0f,
			0.75f,
			0f,
			0.75f,
			0.1953125f,
			0.5527344f,
			0.1953125f
		};
		// The second region now starts at v 0.416, just past the base region's 0.400 edge, and
		// measures about 0.252 on each side.
		this.uvts[16] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f,
			0f,
			0.41601562f,
			0.25195312f,
			0.41601562f,
			0.25195312f,
			0.66796875f,
			0f,
			0.66796875f
		};
		this.uvts[17] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f,
			0.26757812f,
			0.41601562f,
			0.55078125f,
			0.41601562f,
			0.55078125f,
			0.6972656f,
			0.26757812f,
			0.6972656f
		};
		this.uvts[18] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f,
			0.56640625f,
			0.41601562f,
			0.84375f,
			0.41601562f,
			0.84375f,
			0.6933594f,
			0.56640625f,
			0.6933594f
		};
		// Frames 19 to 21 take their second region from v 0.713 upward, and its width narrows from
		// 0.242 to 0.113 across those frames.
		this.uvts[19] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f,
			0f,
			0.7128906f,
			0.2421875f,
			0.7128906f,
			0.2421875f,
			0.9589844f,
			0f,
			0.9589844f
		};
		this.uvts[20] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f,
			0.2578125f,
			0.7128906f,
			0.44921875f,
			0.7128906f,
			0.44921875f,
			0.90625f,
			0.2578125f,
			0.90625f
		};
		this.uvts[21] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f,
			0.46484375f,
			0.7128906f,
			0.578125f,
			0.7128906f,
			0.578125f,
			0.8261719f,
			0.46484375f,
			0.8261719f
		};
		// Back to the single 8-float rectangle; frames 22 through 42 all match frame 0.
		this.uvts[22] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[23] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[24] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[25] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[26] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[27] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[28] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[29] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[30] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[31] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[32] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[33] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[34] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[35] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[36] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[37] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[38] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[39] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[40] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		this.uvts[41] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		// The last index, 42, equals totalFrames minus one.
		this.uvts[42] = new float[]
		{
			0f,
			0f,
			0.40820312f,
			0f,
			0.40820312f,
			0.40039062f,
			0f,
			0.40039062f
		};
		// Base corners, in the same order as uvts[0]. x spans -26.5 to 33.1, a width of 59.6, and
		// y spans -26.9 to 31.7, a height of 58.6. The rectangle is therefore not centred on the
		// origin; its middle sits at (3.3, 2.4). Every single-rectangle frame reuses these values.
		this.vertices[0] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[1] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[2] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[3] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[4] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[5] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[6] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[7] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[8] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[9] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[10] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[11] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[12] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[13] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		// Second rectangle, paired with the second half of uvts[14]. Its corners run from (-25.1,
		// -19.3) to (-7.3, -1.5), a 17.8-unit square near the base rectangle's minimum corner.
		this.vertices[14] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f,
			-25.1f,
			-19.3f,
			-7.3f,
			-19.3f,
			-7.3f,
			-1.5f,
			-25.1f,
			-1.5f
		};
		// In frame 15 the second rectangle grows to 29.6 by 29.2 units, while its minimum corner
		// stays close to x -25.8.
		this.vertices[15] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f,
			-25.8f,
			-20.5f,
			3.8f,
			-20.5f,
			3.8f,
			8.7f,
			-25.8f,
			8.7f
		};
		this.vertices[16] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f,
			-25.1f,
			-20.2f,
			12.2f,
			-20.2f,
			12.2f,
			17.1f,
			-25.1f,
			17.1f
		};
		// At frame 17 the second rectangle peaks at 41.7 by 41.4 units, spanning -22.8 to 18.9 and
		// -17.9 to 23.5. Frame 18 is nearly as large, and the later frames shrink it.
		this.vertices[17] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f,
			-22.8f,
			-17.9f,
			18.9f,
			-17.9f,
			18.9f,
			23.5f,
			-22.8f,
			23.5f
		};
		this.vertices[18] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f,
			-17.6f,
			-13f,
			23.4f,
			-13f,
			23.4f,
			27.8f,
			-17.6f,
			27.8f
		};
		this.vertices[19] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f,
			-10.8f,
			-6.4f,
			25.2f,
			-6.4f,
			25.2f,
			30f,
			-10.8f,
			30f
		};
		this.vertices[20] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f,
			-3.4f,
			1.2f,
			25.4f,
			1.2f,
			25.4f,
			30.2f,
			-3.4f,
			30.2f
		};
		// Frame 21 ends the second rectangles at 17.7 units square, from (6.4, 11.2) to (24.1,
		// 28.9). Across frames 14 to 21 its minimum corner moved by 31.5 in x and 30.5 in y. In
		// every one of those frames it stays within the base rectangle's bounds of -26.5 to 33.1
		// and -26.9 to 31.7.
		this.vertices[21] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f,
			6.4f,
			11.2f,
			24.1f,
			11.2f,
			24.1f,
			28.9f,
			6.4f,
			28.9f
		};
		// The second rectangle is dropped again, so the vertex list returns to four corners,
		// matching uvts[22].
		this.vertices[22] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[23] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[24] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[25] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[26] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[27] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[28] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[29] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[30] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[31] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[32] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[33] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[34] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[35] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[36] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[37] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[38] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[39] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[40] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[41] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		this.vertices[42] = new float[]
		{
			-26.5f,
			-26.9f,
			33.1f,
			-26.9f,
			33.1f,
			31.7f,
			-26.5f,
			31.7f
		};
		// Runs only after every field and all 43 frames are assigned, so anything the base setup
		// reads from them is already complete.
		base.init();
	}
}
