/*
 * Builds a 52-frame sprite animation by filling per-frame texture-coordinate and vertex arrays,
 * then calls the base class's init. Each frame is a flat list of quads, eight floats per quad,
 * built by joining region arrays with Join. A frame's UV list and vertex list must hold the same
 * quads in the same order, so each texture region lands on its matching position. Frames 0–10 show
 * the off layout, 11–22 add a burst of shards, and 23–51 cycle two shard groups with growing
 * sparkles.
 */
using UnityEngine;

public class Failed_Anim : Anim {

	public override void init()
	{
		offsetY = 0;
		
		labels = new string[]{"off","on","blink"};
		// Each entry is one more than the first index filled for the matching label below (0, 11
		// and 23), and the last entry equals totalFrames.
		animations = new int[]{1,12,24,52};
		totalFrames=52;
		// Both arrays get one entry per frame, and SetFrame fills every index from 0 to 51, so no
		// slot stays null.
		uvts = new float[totalFrames][];
		vertices = new float[totalFrames][];

		// texture regions
		float[] uvBack = Quad(0f,0f,0.398f,0.149f);
		float[] uvTitleOff = Quad(0.402f,0f,0.732f,0.079f);
		float[] uvTitleOn = Quad(0.39f,0.153f,0.72f,0.232f);
		float[] uvDot = Quad(0.736f,0f,0.752f,0.015f);
		float[] uvPieceA = Quad(0.756f,0f,0.82f,0.114f);
		float[] uvPieceB = Quad(0.824f,0f,0.892f,0.121f);
		float[] uvPanel = Quad(0f,0.153f,0.386f,0.288f);
		float[] uvShardA = Quad(0f,0.292f,0.055f,0.347f);
		float[] uvShardB = Quad(0.059f,0.292f,0.114f,0.347f);
		float[] uvShardC = Quad(0.118f,0.292f,0.156f,0.331f);
		float[][] uvSparkle = new float[][]{
			Quad(0.16f,0.292f,0.165f,0.296f),
			Quad(0.168f,0.292f,0.176f,0.298f),
			Quad(0.18f,0.292f,0.19f,0.302f),
			Quad(0.194f,0.292f,0.207f,0.304f),
			Quad(0.21f,0.292f,0.225f,0.306f)};

		// Quad counts pair up with the vertex lists: uvOff and vertOff hold 7 quads, uvOn and
		// vertOn hold 8 (the panel twice), and each shard group holds 9, matching vertGroup1 and
		// vertGroup2.
		float[] uvOff = Join(uvBack, uvTitleOff, uvDot, uvPieceA, uvDot, uvPieceB, uvPanel);
		float[] uvOn = Join(uvBack, uvTitleOn, uvDot, uvPieceA, uvDot, uvPieceB, uvPanel, uvPanel);
		float[] uvGroupA = Join(uvShardA, uvShardB, uvShardB, uvShardB, uvShardB, uvShardC, uvShardB, uvShardB, uvShardB);
		float[] uvGroupB = Join(uvShardB, uvShardB, uvShardB, uvShardB, uvShardC, uvShardB, uvShardC, uvShardC, uvShardB);
		float[] uvGroupC = Join(uvShardA, uvShardB, uvShardB, uvShardC, uvShardB, uvShardB, uvShardB, uvShardC, uvShardC);
		float[] uvGroupIntro = Join(uvShardB, uvShardB, uvShardB, uvShardC, uvShardC, uvShardC, uvShardC, uvShardC, uvShardB);

		// positions
		float[] vBack = Quad(-442.2f,-280.8f,374.7f,25.1f);
		// These corners are written out one by one since the shapes are not axis-aligned, but they
		// keep Quad's order: top-left, top-right, bottom-right, bottom-left.
		float[] vTitleOff = new float[]{-381.5f,-204.7f,295.3f,-196.6f,293.3f,-34.2f,-383.4f,-42.3f};
		float[] vTitleOn = new float[]{-381.5f,-204.7f,295.4f,-196.6f,293.5f,-34.1f,-383.4f,-42.3f};
		float[] vDotA = Quad(46.1f,-93.7f,80.7f,-60f);
		float[] vPieceA = new float[]{-46.3f,-290.4f,85f,-283.5f,72.8f,-49.7f,-58.4f,-56.5f};
		float[] vDotB = Quad(-32.9f,-102.2f,1.6f,-68.5f);
		float[] vPieceB = new float[]{143.5f,-259.9f,10.4f,-302.5f,-65.6f,-64.6f,67.4f,-22.1f};
		float[] vPanel = Quad(-441.4f,-255.5f,349.8f,22.3f);

		float[] vertOff = Join(vBack, vTitleOff, vDotA, vPieceA, vDotB, vPieceB, vPanel);
		float[] vertOn = Join(vBack, vTitleOn, vDotA, vPieceA, vDotB, vPieceB, vPanel, vPanel);

		float[] vShard1 = new float[]{-484f,-169.8f,-370.7f,-171.2f,-369.3f,-57.9f,-482.6f,-56.5f};
		float[] vShard2 = Quad(-406.7f,-77.6f,-293.4f,35.6f);
		float[] vShard3 = Quad(-338.7f,-94.6f,-225.4f,18.6f);
		float[] vShard4 = Quad(-200.8f,-128.3f,-87.5f,-15f);
		float[] vShard5 = Quad(-129.1f,-139.3f,-15.8f,-26f);
		float[] vShard6 = Quad(-204.1f,-224.3f,-125.3f,-145.5f);
		float[] vShard7 = Quad(-301.2f,-262.1f,-187.9f,-148.7f);
		float[] vShard8 = Quad(-377f,-243f,-263.7f,-129.6f);
		float[] vShard9 = Quad(-146.1f,-287f,-32.8f,-173.7f);
		float[] vShard14 = Quad(-51.4f,-105f,27.3f,-26.2f);

		// Holds 18 quads, the nine named shards plus nine more, which pair with uvGroupA followed
		// by uvGroupIntro in the on frames.
		float[] vertIntro = Join(vShard1, vShard2, vShard3, vShard4, vShard5, vShard6, vShard7, vShard8, vShard9,
			Quad(103.3f,-252.9f,216.6f,-139.6f),
			Quad(277.6f,-138.6f,390.9f,-25.3f),
			Quad(209.6f,-49.1f,322.9f,64.1f),
			Quad(46.7f,-242.7f,125.5f,-163.9f),
			vShard14,
			Quad(100.3f,-87.6f,179.1f,-8.8f),
			Quad(283.5f,-37.6f,362.3f,41.1f),
			Quad(193.2f,-213.3f,271.9f,-134.5f),
			Quad(-67.3f,-295f,45.9f,-181.6f));

		// Reuses five intro shards unchanged and four near-copies shifted by one to three units,
		// giving the nine quads that pair with uvGroupA or uvGroupC.
		float[] vertGroup1 = Join(vShard1, vShard2, vShard5, vShard6, vShard8,
			Quad(277.6f,-139.6f,390.9f,-26.3f),
			Quad(210.6f,-51.1f,323.9f,62.1f),
			Quad(47.7f,-245.7f,126.5f,-166.9f),
			Quad(193.2f,-212.3f,271.9f,-133.5f));

		float[] vertGroup2 = Join(vShard3, vShard4, vShard7, vShard9, vShard14,
			Quad(105.3f,-252.9f,218.6f,-139.6f),
			Quad(98.3f,-87.6f,177.1f,-8.8f),
			Quad(283.5f,-34.6f,362.3f,44.1f),
			Quad(-69.1f,-295f,44.1f,-181.6f));

		// Five steps of one sparkle growing around roughly the same centre, indexed together with
		// uvSparkle so step 0 uses the smallest texture region and step 4 the largest.
		float[][] sparkleA = new float[][]{
			Quad(-167.4f,-210.5f,-158.4f,-202.5f),
			Quad(-171f,-212.7f,-155.4f,-198.9f),
			Quad(-173.5f,-216.8f,-151.6f,-195.7f),
			Quad(-175.9f,-219.4f,-149.2f,-193.6f),
			Quad(-177f,-220.6f,-147.9f,-191.9f)};
		float[][] sparkleB = new float[][]{
			Quad(319.7f,-35.3f,328.7f,-27.3f),
			Quad(316.1f,-37.5f,331.7f,-23.6f),
			Quad(313.6f,-41.6f,335.5f,-20.5f),
			Quad(311.3f,-44.2f,338f,-18.4f),
			Quad(310.1f,-45.4f,339.2f,-16.7f)};
		float[][] sparkleC = new float[][]{
			Quad(83.5f,-229.1f,92.5f,-221.1f),
			Quad(79.9f,-231.3f,95.5f,-217.5f),
			Quad(77.4f,-235.4f,99.3f,-214.4f),
			Quad(75.1f,-238f,101.8f,-212.2f),
			Quad(73.9f,-239.2f,103.1f,-210.5f)};
		float[][] sparkleD = new float[][]{
			Quad(-147.4f,-80.9f,-138.4f,-72.9f),
			Quad(-151f,-83.1f,-135.4f,-69.3f),
			Quad(-153.5f,-87.2f,-131.6f,-66.2f),
			Quad(-155.9f,-89.8f,-129.2f,-64f),
			Quad(-157f,-91f,-127.9f,-62.3f)};

		// off
		for (int frame = 0; frame < 11; frame++)
			SetFrame(frame, Join(uvOff), Join(vertOff));

		// on
		for (int frame = 11; frame < 23; frame++)
			SetFrame(frame, Join(uvOn, uvGroupA, uvGroupIntro), Join(vertOn, vertIntro));

		// blink
		for (int step = 0; step < 5; step++)
			SetFrame(23 + step, Join(uvOn, uvGroupA, uvSparkle[step]), Join(vertOn, vertGroup1, sparkleA[step]));
		// Between sparkle runs, frames show one group alone or both together, and each group's UV
		// list is appended in the same order as its vertex list.
		SetFrame(28, Join(uvOn, uvGroupA), Join(vertOn, vertGroup1));
		SetFrame(29, Join(uvOn, uvGroupA), Join(vertOn, vertGroup1));
		SetFrame(30, Join(uvOn, uvGroupA, uvGroupB), Join(vertOn, vertGroup1, vertGroup2));
		for (int step = 0; step < 5; step++)
			SetFrame(31 + step, Join(uvOn, uvGroupB, uvSparkle[step]), Join(vertOn, vertGroup2, sparkleB[step]));
		SetFrame(36, Join(uvOn, uvGroupB), Join(vertOn, vertGroup2));
		SetFrame(37, Join(uvOn, uvGroupC, uvGroupB), Join(vertOn, vertGroup1, vertGroup2));
		for (int step = 0; step < 5; step++)
			SetFrame(38 + step, Join(uvOn, uvGroupC, uvSparkle[step]), Join(vertOn, vertGroup1, sparkleC[step]));
		SetFrame(43, Join(uvOn, uvGroupC), Join(vertOn, vertGroup1));
		SetFrame(44, Join(uvOn, uvGroupC, uvGroupB), Join(vertOn, vertGroup1, vertGroup2));
		for (int step = 0; step < 5; step++)
			SetFrame(45 + step, Join(uvOn, uvGroupB, uvSparkle[step]), Join(vertOn, vertGroup2, sparkleD[step]));
		SetFrame(50, Join(uvOn, uvGroupB), Join(vertOn, vertGroup2));
		SetFrame(51, Join(uvOn, uvGroupC, uvGroupB), Join(vertOn, vertGroup1, vertGroup2));

		// Runs only after all 52 frames are filled.
		base.init();
	}

	/// <summary>
	/// frame must lie in 0 to totalFrames-1, or the array store throws IndexOutOfRangeException.
	/// </summary>
	private void SetFrame(int frame, float[] uv, float[] vert)
	{
		uvts[frame] = uv;
		vertices[frame] = vert;
	}

	/// <summary>
	/// Emits corners as top-left, top-right, bottom-right, bottom-left, so Quad(0,0,0.398,0.149)
	/// gives {0,0, 0.398,0, 0.398,0.149, 0,0.149}.
	/// </summary>
	private static float[] Quad(float left, float top, float right, float bottom)
	{
		return new float[]{left,top,right,top,right,bottom,left,bottom};
	}

	/// <summary>
	/// Always allocates a new array, so even a one-part call such as Join(uvOff) gives each frame
	/// its own copy instead of a shared array, and a call with no parts returns an empty array.
	/// </summary>
	private static float[] Join(params float[][] parts)
	{
		int length = 0;
		foreach (float[] part in parts)
			length += part.Length;
		float[] result = new float[length];
		int offset = 0;
		foreach (float[] part in parts)
		{
			// Parts are laid end to end in argument order, so parts of 8 and 16 floats land at
			// offsets 0 and 8 in a 24-float result.
			System.Array.Copy(part, 0, result, offset, part.Length);
			offset += part.Length;
		}
		return result;
	}
}
