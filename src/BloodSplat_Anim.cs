/// <summary>
/// Fills, in init, the per-frame drawing tables for an effect made of three sequences of textured
/// quads, then calls the base class init. For frame index f, uvts[f] and vertices[f] are flat lists
/// of x,y pairs read four corners per quad, and alpha[f] holds one opacity per quad. Each sequence
/// opens with eight frames of two quads whose images change every second frame. It then keeps one
/// quad that drifts and fades from 255 to 0. The tables, totalFrames and animations must agree:
/// every index from 0 to 88 is filled once in each table, and the groups start at indices 0, 31 and
/// 59.
/// </summary>
public class BloodSplat_Anim : Anim {
    /// <summary>
    /// Sets nothing itself; every table is assigned only in init, so the fields hold this effect's
    /// data only after init has run.
    /// </summary>
    public BloodSplat_Anim()
    {

    }
    /// <summary>
    /// Allocates fresh arrays on each call instead of appending, so calling it again rebuilds the
    /// same data. The base init is called last, after all three tables are complete.
    /// </summary>
    public override void init()
    {
        // Set to zero explicitly; the downward drift seen in the fade frames comes from the vertex
        // values changing row by row, not from this field.
        this.offsetY = 0.0f;
        // Three names, matching the three frame groups the data splits into (starting at indices
        // 0, 31 and 59); adding a label without a matching group, or a group without a label,
        // leaves the counts out of step.
        this.labels = new string[] { "splat1", "splat2", "splat3" };
        // The values match one-based frame numbers: 1, 32 and 60 are the first frames of the three
        // groups (indices 0, 31 and 59), and 90 is one past the last frame (index 88, frame 89).
        // Example: the second group spans frames 32 through 59, which is 28 frames at indices 31
        // to 58. Moving a group boundary means changing the data rows and this list together.
        this.animations = new int[] { 1, 32, 60, 90 };
        // Frame count, indices 0 to 88; it sizes all three tables, so adding a frame means raising
        // this and adding a row to each table, otherwise the new index is out of range.
        this.totalFrames = 89;
        // Jagged arrays, one row per frame; rows differ in length, 16 floats for two-quad frames
        // and 8 for one-quad frames.
        this.uvts = new float[this.totalFrames][];
        // Corner positions per frame, parallel to uvts; every vertex row here has the same length
        // as the uv row for that frame and lists its corners in the same order.
        this.vertices = new float[this.totalFrames][];
        // One int per quad, on a 0 to 255 scale, so a 16-float row needs two entries and an
        // 8-float row needs one.
        this.alpha = new int[this.totalFrames][];
        // Texture coordinates, all between 0 and 1, with each quad's corners in the order
        // (minX,minY), (maxX,minY), (maxX,maxY), (minX,maxY). Here the first quad reads the box
        // (0,0) to (0.029,0.027) and the second reads (0,0.035) to (0.091,0.127).
        this.uvts[0] = new float[] { 0f, 0f, 0.029f, 0f, 0.029f, 0.027f, 0f, 0.027f, 0f, 0.035f, 0.091f, 0.035f, 0.091f, 0.127f, 0f, 0.127f };
        // Each image in the two-quad opening is held for two frames, so rows come in identical
        // pairs: 0 and 1, 2 and 3, 4 and 5, 6 and 7.
        this.uvts[1] = new float[] { 0f, 0f, 0.029f, 0f, 0.029f, 0.027f, 0f, 0.027f, 0f, 0.035f, 0.091f, 0.035f, 0.091f, 0.127f, 0f, 0.127f };
        // Both quads switch to new regions at larger v. Across frames 0, 2, 4 and 6, the second
        // quad's regions start at v 0.035, 0.205, 0.471 and 0.766.
        this.uvts[2] = new float[] { 0f, 0.135f, 0.063f, 0.135f, 0.063f, 0.197f, 0f, 0.197f, 0f, 0.205f, 0.168f, 0.205f, 0.168f, 0.363f, 0f, 0.363f };
        this.uvts[3] = new float[] { 0f, 0.135f, 0.063f, 0.135f, 0.063f, 0.197f, 0f, 0.197f, 0f, 0.205f, 0.168f, 0.205f, 0.168f, 0.363f, 0f, 0.363f };
        this.uvts[4] = new float[] { 0f, 0.371f, 0.088f, 0.371f, 0.088f, 0.463f, 0f, 0.463f, 0f, 0.471f, 0.183f, 0.471f, 0.183f, 0.643f, 0f, 0.643f };
        this.uvts[5] = new float[] { 0f, 0.371f, 0.088f, 0.371f, 0.088f, 0.463f, 0f, 0.463f, 0f, 0.471f, 0.183f, 0.471f, 0.183f, 0.643f, 0f, 0.643f };
        // The first-quad region of frames 6 and 7, (0,0.651) to (0.1,0.758), is the one the single
        // quad keeps for the rest of the group.
        this.uvts[6] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f, 0f, 0.766f, 0.138f, 0.766f, 0.138f, 0.903f, 0f, 0.903f };
        this.uvts[7] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f, 0f, 0.766f, 0.138f, 0.766f, 0.138f, 0.903f, 0f, 0.903f };
        // From here to index 30 each row has one quad, and the matching alpha rows have one entry;
        // the second quad is no longer listed. The texture region stays fixed while the vertex
        // rows change every frame.
        this.uvts[8] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[9] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[10] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[11] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[12] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[13] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[14] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[15] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[16] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[17] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[18] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[19] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[20] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[21] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[22] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[23] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[24] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[25] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[26] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[27] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[28] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[29] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        this.uvts[30] = new float[] { 0f, 0.651f, 0.1f, 0.651f, 0.1f, 0.758f, 0f, 0.758f };
        // Second group starts. Its second-quad regions repeat the first group's four regions in
        // the same order and at the same pace (v from 0.035, then 0.205, 0.471, 0.766). During the
        // opening frames, only the first quad's image differs between groups.
        this.uvts[31] = new float[] { 0f, 0.911f, 0.038f, 0.911f, 0.038f, 0.945f, 0f, 0.945f, 0f, 0.035f, 0.091f, 0.035f, 0.091f, 0.127f, 0f, 0.127f };
        this.uvts[32] = new float[] { 0f, 0.911f, 0.038f, 0.911f, 0.038f, 0.945f, 0f, 0.945f, 0f, 0.035f, 0.091f, 0.035f, 0.091f, 0.127f, 0f, 0.127f };
        // First-quad images for this group sit in a column starting at u 0.191, at increasing v,
        // as in the first group.
        this.uvts[33] = new float[] { 0.191f, 0f, 0.299f, 0f, 0.299f, 0.09f, 0.191f, 0.09f, 0f, 0.205f, 0.168f, 0.205f, 0.168f, 0.363f, 0f, 0.363f };
        this.uvts[34] = new float[] { 0.191f, 0f, 0.299f, 0f, 0.299f, 0.09f, 0.191f, 0.09f, 0f, 0.205f, 0.168f, 0.205f, 0.168f, 0.363f, 0f, 0.363f };
        this.uvts[35] = new float[] { 0.191f, 0.098f, 0.378f, 0.098f, 0.378f, 0.266f, 0.191f, 0.266f, 0f, 0.471f, 0.183f, 0.471f, 0.183f, 0.643f, 0f, 0.643f };
        this.uvts[36] = new float[] { 0.191f, 0.098f, 0.378f, 0.098f, 0.378f, 0.266f, 0.191f, 0.266f, 0f, 0.471f, 0.183f, 0.471f, 0.183f, 0.643f, 0f, 0.643f };
        this.uvts[37] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f, 0f, 0.766f, 0.138f, 0.766f, 0.138f, 0.903f, 0f, 0.903f };
        this.uvts[38] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f, 0f, 0.766f, 0.138f, 0.766f, 0.138f, 0.903f, 0f, 0.903f };
        // Single-quad frames 39 to 58 keep the region from frames 37 and 38, just as the first
        // group holds its last opening image.
        this.uvts[39] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[40] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[41] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[42] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[43] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[44] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[45] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[46] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[47] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[48] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[49] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[50] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[51] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[52] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[53] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[54] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[55] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[56] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[57] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        this.uvts[58] = new float[] { 0.191f, 0.274f, 0.4f, 0.274f, 0.4f, 0.478f, 0.191f, 0.478f };
        // Third group starts at index 59, which is one-based frame 60 in the animations list; the
        // second quad again cycles through the same four shared regions.
        this.uvts[59] = new float[] { 0.191f, 0.486f, 0.267f, 0.486f, 0.267f, 0.568f, 0.191f, 0.568f, 0f, 0.035f, 0.091f, 0.035f, 0.091f, 0.127f, 0f, 0.127f };
        this.uvts[60] = new float[] { 0.191f, 0.486f, 0.267f, 0.486f, 0.267f, 0.568f, 0.191f, 0.568f, 0f, 0.035f, 0.091f, 0.035f, 0.091f, 0.127f, 0f, 0.127f };
        this.uvts[61] = new float[] { 0.191f, 0.576f, 0.357f, 0.576f, 0.357f, 0.747f, 0.191f, 0.747f, 0f, 0.205f, 0.168f, 0.205f, 0.168f, 0.363f, 0f, 0.363f };
        this.uvts[62] = new float[] { 0.191f, 0.576f, 0.357f, 0.576f, 0.357f, 0.747f, 0.191f, 0.747f, 0f, 0.205f, 0.168f, 0.205f, 0.168f, 0.363f, 0f, 0.363f };
        // Images move to a column at u 0.408; this first quad spans 0.302 by 0.288, larger than
        // any region used before it.
        this.uvts[63] = new float[] { 0.408f, 0f, 0.71f, 0f, 0.71f, 0.288f, 0.408f, 0.288f, 0f, 0.471f, 0.183f, 0.471f, 0.183f, 0.643f, 0f, 0.643f };
        this.uvts[64] = new float[] { 0.408f, 0f, 0.71f, 0f, 0.71f, 0.288f, 0.408f, 0.288f, 0f, 0.471f, 0.183f, 0.471f, 0.183f, 0.643f, 0f, 0.643f };
        this.uvts[65] = new float[] { 0.408f, 0.295f, 0.78f, 0.295f, 0.78f, 0.626f, 0.408f, 0.626f, 0f, 0.766f, 0.138f, 0.766f, 0.138f, 0.903f, 0f, 0.903f };
        this.uvts[66] = new float[] { 0.408f, 0.295f, 0.78f, 0.295f, 0.78f, 0.626f, 0.408f, 0.626f, 0f, 0.766f, 0.138f, 0.766f, 0.138f, 0.903f, 0f, 0.903f };
        // Unlike the first two groups, the held region differs from the first quad of frames 65
        // and 66. It moves from (0.408,0.295)-(0.78,0.626) to (0.408,0.634)-(0.794,0.991), so the
        // single-quad tail shows a new image.
        this.uvts[67] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[68] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[69] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[70] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[71] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[72] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[73] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[74] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[75] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[76] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[77] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[78] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[79] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[80] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[81] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[82] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[83] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[84] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[85] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[86] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[87] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        this.uvts[88] = new float[] { 0.408f, 0.634f, 0.794f, 0.634f, 0.794f, 0.991f, 0.408f, 0.991f };
        // Positions use the same corner order as the uv rows, so entry k of a vertex row lines up
        // with entry k of the uv row. Here the first quad spans -15 to 14.4 by -13.8 to 14.2 and
        // sits inside the second, which spans -41.7 to 41.8 by -38.3 to 45.6.
        this.vertices[0] = new float[] { -15f, -13.8f, 14.4f, -13.8f, 14.4f, 14.2f, -15f, 14.2f, -41.7f, -38.3f, 41.8f, -38.3f, 41.8f, 45.6f, -41.7f, 45.6f };
        this.vertices[1] = new float[] { -15f, -13.8f, 14.4f, -13.8f, 14.4f, 14.2f, -15f, 14.2f, -41.7f, -38.3f, 41.8f, -38.3f, 41.8f, 45.6f, -41.7f, 45.6f };
        // Both quads grow from one frame pair to the next during the opening; the first quad
        // widens from 29.4 units at frame 0 to 63.9 here and to 89.5 at frame 4.
        this.vertices[2] = new float[] { -33.4f, -29.6f, 30.5f, -29.6f, 30.5f, 32.5f, -33.4f, 32.5f, -71f, -73.9f, 82.1f, -73.9f, 82.1f, 69.5f, -71f, 69.5f };
        this.vertices[3] = new float[] { -33.4f, -29.6f, 30.5f, -29.6f, 30.5f, 32.5f, -33.4f, 32.5f, -71f, -73.9f, 82.1f, -73.9f, 82.1f, 69.5f, -71f, 69.5f };
        this.vertices[4] = new float[] { -44.1f, -44.8f, 45.4f, -44.8f, 45.4f, 48.8f, -44.1f, 48.8f, -79.2f, -83.3f, 86.8f, -83.3f, 86.8f, 72.3f, -79.2f, 72.3f };
        this.vertices[5] = new float[] { -44.1f, -44.8f, 45.4f, -44.8f, 45.4f, 48.8f, -44.1f, 48.8f, -79.2f, -83.3f, 86.8f, -83.3f, 86.8f, 72.3f, -79.2f, 72.3f };
        // The second quad here is narrower than at frame 4 (125.7 wide against 166.0) while the
        // first keeps growing, so the two layers do not scale together.
        this.vertices[6] = new float[] { -55.2f, -49.1f, 54.3f, -49.1f, 54.3f, 57.7f, -55.2f, 57.7f, -63.2f, -58.4f, 62.5f, -58.4f, 62.5f, 65f, -63.2f, 65f };
        this.vertices[7] = new float[] { -55.2f, -49.1f, 54.3f, -49.1f, 54.3f, 57.7f, -55.2f, 57.7f, -63.2f, -58.4f, 62.5f, -58.4f, 62.5f, 65f, -63.2f, 65f };
        // Fade rows change every frame, not in pairs. Across indices 8 to 30 the quad narrows from
        // 101.2 to 96.6 units, while its top moves from -49.9 to -40.2 and its bottom from 58.7 to
        // 78.9. The quad therefore grows taller, from 108.6 to 119.1, and its centre y moves from
        // 4.4 to 19.35.
        this.vertices[8] = new float[] { -51f, -49.9f, 50.2f, -49.9f, 50.2f, 58.7f, -51f, 58.7f };
        this.vertices[9] = new float[] { -51f, -49.8f, 50.2f, -49.8f, 50.2f, 58.9f, -51f, 58.9f };
        this.vertices[10] = new float[] { -51f, -49.7f, 50.2f, -49.7f, 50.2f, 59.2f, -51f, 59.2f };
        this.vertices[11] = new float[] { -50.9f, -49.5f, 50.2f, -49.5f, 50.2f, 59.5f, -50.9f, 59.5f };
        this.vertices[12] = new float[] { -50.9f, -49.3f, 50.1f, -49.3f, 50.1f, 59.9f, -50.9f, 59.9f };
        this.vertices[13] = new float[] { -50.8f, -49.1f, 50f, -49.1f, 50f, 60.4f, -50.8f, 60.4f };
        this.vertices[14] = new float[] { -50.7f, -48.8f, 50f, -48.8f, 50f, 60.9f, -50.7f, 60.9f };
        this.vertices[15] = new float[] { -50.6f, -48.5f, 50f, -48.5f, 50f, 61.6f, -50.6f, 61.6f };
        this.vertices[16] = new float[] { -50.5f, -48.2f, 49.9f, -48.2f, 49.9f, 62.2f, -50.5f, 62.2f };
        this.vertices[17] = new float[] { -50.5f, -47.9f, 49.8f, -47.9f, 49.8f, 63f, -50.5f, 63f };
        this.vertices[18] = new float[] { -50.4f, -47.5f, 49.7f, -47.5f, 49.7f, 63.8f, -50.4f, 63.8f };
        this.vertices[19] = new float[] { -50.2f, -47f, 49.6f, -47f, 49.6f, 64.7f, -50.2f, 64.7f };
        this.vertices[20] = new float[] { -50.1f, -46.5f, 49.6f, -46.5f, 49.6f, 65.7f, -50.1f, 65.7f };
        this.vertices[21] = new float[] { -50f, -46.1f, 49.4f, -46.1f, 49.4f, 66.7f, -50f, 66.7f };
        this.vertices[22] = new float[] { -49.8f, -45.6f, 49.3f, -45.6f, 49.3f, 67.8f, -49.8f, 67.8f };
        this.vertices[23] = new float[] { -49.7f, -45f, 49.2f, -45f, 49.2f, 68.9f, -49.7f, 68.9f };
        this.vertices[24] = new float[] { -49.5f, -44.4f, 49.1f, -44.4f, 49.1f, 70.1f, -49.5f, 70.1f };
        this.vertices[25] = new float[] { -49.4f, -43.8f, 48.9f, -43.8f, 48.9f, 71.4f, -49.4f, 71.4f };
        this.vertices[26] = new float[] { -49.2f, -43.2f, 48.8f, -43.2f, 48.8f, 72.8f, -49.2f, 72.8f };
        this.vertices[27] = new float[] { -49f, -42.4f, 48.7f, -42.4f, 48.7f, 74.2f, -49f, 74.2f };
        this.vertices[28] = new float[] { -48.9f, -41.7f, 48.5f, -41.7f, 48.5f, 75.7f, -48.9f, 75.7f };
        this.vertices[29] = new float[] { -48.6f, -41f, 48.4f, -41f, 48.4f, 77.3f, -48.6f, 77.3f };
        this.vertices[30] = new float[] { -48.5f, -40.2f, 48.1f, -40.2f, 48.1f, 78.9f, -48.5f, 78.9f };
        // The second-quad image from frame 0 is drawn larger in this group: 91.4 by 92 units,
        // against 83.5 by 83.9 at frame 0.
        this.vertices[31] = new float[] { -24.8f, -21.4f, 23.8f, -21.4f, 23.8f, 22.3f, -24.8f, 22.3f, -46.6f, -41f, 44.8f, -41f, 44.8f, 51f, -46.6f, 51f };
        this.vertices[32] = new float[] { -24.8f, -21.4f, 23.8f, -21.4f, 23.8f, 22.3f, -24.8f, 22.3f, -46.6f, -41f, 44.8f, -41f, 44.8f, 51f, -46.6f, 51f };
        this.vertices[33] = new float[] { -48.4f, -41.6f, 52.7f, -41.6f, 52.7f, 42.3f, -48.4f, 42.3f, -112.5f, -120.4f, 138.3f, -120.4f, 138.3f, 114.5f, -112.5f, 114.5f };
        this.vertices[34] = new float[] { -48.4f, -41.6f, 52.7f, -41.6f, 52.7f, 42.3f, -48.4f, 42.3f, -112.5f, -120.4f, 138.3f, -120.4f, 138.3f, 114.5f, -112.5f, 114.5f };
        this.vertices[35] = new float[] { -112.9f, -101f, 111.4f, -101f, 111.4f, 99.4f, -112.9f, 99.4f, -123.4f, -130.7f, 142.3f, -130.7f, 142.3f, 118.4f, -123.4f, 118.4f };
        this.vertices[36] = new float[] { -112.9f, -101f, 111.4f, -101f, 111.4f, 99.4f, -112.9f, 99.4f, -123.4f, -130.7f, 142.3f, -130.7f, 142.3f, 118.4f, -123.4f, 118.4f };
        // At this pair the first quad (279.9 wide) is larger than the second (177.7), the reverse
        // of the nesting in the first group's opening.
        this.vertices[37] = new float[] { -137.6f, -135.8f, 142.3f, -135.8f, 142.3f, 124.9f, -137.6f, 124.9f, -88.5f, -89f, 89.2f, -89f, 89.2f, 85.6f, -88.5f, 85.6f };
        this.vertices[38] = new float[] { -137.6f, -135.8f, 142.3f, -135.8f, 142.3f, 124.9f, -137.6f, 124.9f, -88.5f, -89f, 89.2f, -89f, 89.2f, 85.6f, -88.5f, 85.6f };
        // The fade drifts the same way as in the first group: from index 39 to 58 the height rises
        // from 261 to 289.3 units and the width falls from 263.7 to 256.9.
        this.vertices[39] = new float[] { -129.5f, -136f, 134.2f, -136f, 134.2f, 125f, -129.5f, 125f };
        this.vertices[40] = new float[] { -129.5f, -135.9f, 134.2f, -135.9f, 134.2f, 125.5f, -129.5f, 125.5f };
        this.vertices[41] = new float[] { -129.4f, -135.8f, 134.1f, -135.8f, 134.1f, 126f, -129.4f, 126f };
        this.vertices[42] = new float[] { -129.4f, -135.5f, 134f, -135.5f, 134f, 126.9f, -129.4f, 126.9f };
        this.vertices[43] = new float[] { -129.3f, -135.3f, 134f, -135.3f, 134f, 127.8f, -129.3f, 127.8f };
        this.vertices[44] = new float[] { -129.2f, -135.1f, 133.8f, -135.1f, 133.8f, 129f, -129.2f, 129f };
        this.vertices[45] = new float[] { -129f, -134.8f, 133.8f, -134.8f, 133.8f, 130.2f, -129f, 130.2f };
        this.vertices[46] = new float[] { -128.9f, -134.5f, 133.6f, -134.5f, 133.6f, 131.7f, -128.9f, 131.7f };
        this.vertices[47] = new float[] { -128.8f, -134f, 133.4f, -134f, 133.4f, 133.3f, -128.8f, 133.3f };
        this.vertices[48] = new float[] { -128.6f, -133.7f, 133.3f, -133.7f, 133.3f, 135.1f, -128.6f, 135.1f };
        this.vertices[49] = new float[] { -128.4f, -133.2f, 133.1f, -133.2f, 133.1f, 137f, -128.4f, 137f };
        this.vertices[50] = new float[] { -128.2f, -132.7f, 132.9f, -132.7f, 132.9f, 139.1f, -128.2f, 139.1f };
        this.vertices[51] = new float[] { -128f, -132.2f, 132.7f, -132.2f, 132.7f, 141.3f, -128f, 141.3f };
        this.vertices[52] = new float[] { -127.8f, -131.7f, 132.5f, -131.7f, 132.5f, 143.8f, -127.8f, 143.8f };
        this.vertices[53] = new float[] { -127.6f, -131.1f, 132.2f, -131.1f, 132.2f, 146.4f, -127.6f, 146.4f };
        this.vertices[54] = new float[] { -127.3f, -130.5f, 132f, -130.5f, 132f, 149.1f, -127.3f, 149.1f };
        this.vertices[55] = new float[] { -127.1f, -129.8f, 131.7f, -129.8f, 131.7f, 152.1f, -127.1f, 152.1f };
        this.vertices[56] = new float[] { -126.7f, -129.1f, 131.4f, -129.1f, 131.4f, 155.1f, -126.7f, 155.1f };
        this.vertices[57] = new float[] { -126.4f, -128.4f, 131.1f, -128.4f, 131.1f, 158.3f, -126.4f, 158.3f };
        this.vertices[58] = new float[] { -126.1f, -127.6f, 130.8f, -127.6f, 130.8f, 161.7f, -126.1f, 161.7f };
        // The second quad here is 118.1 units wide, the largest of the three sizes at which the v
        // 0.035 image is drawn (83.5, 91.4, 118.1).
        this.vertices[59] = new float[] { -20.9f, -24.2f, 28.1f, -24.2f, 28.1f, 28.5f, -20.9f, 28.5f, -54.9f, -52.6f, 63.2f, -52.6f, 63.2f, 66.1f, -54.9f, 66.1f };
        this.vertices[60] = new float[] { -20.9f, -24.2f, 28.1f, -24.2f, 28.1f, 28.5f, -20.9f, 28.5f, -54.9f, -52.6f, 63.2f, -52.6f, 63.2f, 66.1f, -54.9f, 66.1f };
        this.vertices[61] = new float[] { -73.4f, -84.4f, 89.4f, -84.4f, 89.4f, 82.8f, -73.4f, 82.8f, -96.4f, -102.9f, 120.2f, -102.9f, 120.2f, 99.9f, -96.4f, 99.9f };
        this.vertices[62] = new float[] { -73.4f, -84.4f, 89.4f, -84.4f, 89.4f, 82.8f, -73.4f, 82.8f, -96.4f, -102.9f, 120.2f, -102.9f, 120.2f, 99.9f, -96.4f, 99.9f };
        this.vertices[63] = new float[] { -153.6f, -159.6f, 189.9f, -159.6f, 189.9f, 167f, -153.6f, 167f, -108f, -116.2f, 126.8f, -116.2f, 126.8f, 104f, -108f, 104f };
        this.vertices[64] = new float[] { -153.6f, -159.6f, 189.9f, -159.6f, 189.9f, 167f, -153.6f, 167f, -108f, -116.2f, 126.8f, -116.2f, 126.8f, 104f, -108f, 104f };
        // The first quad, 463.1 wide, is now about 2.6 times the width of the second, 177.7.
        this.vertices[65] = new float[] { -210.9f, -227.3f, 252.2f, -227.3f, 252.2f, 220.5f, -210.9f, 220.5f, -85.3f, -81f, 92.4f, -81f, 92.4f, 93.6f, -85.3f, 93.6f };
        this.vertices[66] = new float[] { -210.9f, -227.3f, 252.2f, -227.3f, 252.2f, 220.5f, -210.9f, 220.5f, -85.3f, -81f, 92.4f, -81f, 92.4f, 93.6f, -85.3f, 93.6f };
        // Frame 67 is wider than the rest of the fade at 514.7 units, and frame 68 drops to 495.3
        // before the steady drift starts; both are drawn at alpha 255.
        this.vertices[67] = new float[] { -241.2f, -226.7f, 273.5f, -226.7f, 273.5f, 220.9f, -241.2f, 220.9f };
        this.vertices[68] = new float[] { -231.5f, -230.8f, 263.8f, -230.8f, 263.8f, 225f, -231.5f, 225f };
        this.vertices[69] = new float[] { -231.4f, -230.6f, 263.7f, -230.6f, 263.7f, 225.4f, -231.4f, 225.4f };
        this.vertices[70] = new float[] { -231.2f, -230.4f, 263.6f, -230.4f, 263.6f, 225.8f, -231.2f, 225.8f };
        this.vertices[71] = new float[] { -231f, -230f, 263.4f, -230f, 263.4f, 226.5f, -231f, 226.5f };
        this.vertices[72] = new float[] { -230.8f, -229.6f, 263.2f, -229.6f, 263.2f, 227.2f, -230.8f, 227.2f };
        this.vertices[73] = new float[] { -230.6f, -229.1f, 262.9f, -229.1f, 262.9f, 228.1f, -230.6f, 228.1f };
        this.vertices[74] = new float[] { -230.3f, -228.6f, 262.7f, -228.6f, 262.7f, 229f, -230.3f, 229f };
        this.vertices[75] = new float[] { -230f, -227.9f, 262.3f, -227.9f, 262.3f, 230.1f, -230f, 230.1f };
        this.vertices[76] = new float[] { -229.7f, -227.2f, 261.9f, -227.2f, 261.9f, 231.4f, -229.7f, 231.4f };
        this.vertices[77] = new float[] { -229.2f, -226.5f, 261.6f, -226.5f, 261.6f, 232.7f, -229.2f, 232.7f };
        this.vertices[78] = new float[] { -228.8f, -225.6f, 261.1f, -225.6f, 261.1f, 234.2f, -228.8f, 234.2f };
        this.vertices[79] = new float[] { -228.4f, -224.7f, 260.7f, -224.7f, 260.7f, 235.8f, -228.4f, 235.8f };
        this.vertices[80] = new float[] { -227.9f, -223.7f, 260.2f, -223.7f, 260.2f, 237.5f, -227.9f, 237.5f };
        this.vertices[81] = new float[] { -227.4f, -222.7f, 259.6f, -222.7f, 259.6f, 239.4f, -227.4f, 239.4f };
        this.vertices[82] = new float[] { -226.8f, -221.6f, 259.1f, -221.6f, 259.1f, 241.3f, -226.8f, 241.3f };
        // The change per frame grows late in the fade: the bottom edge moves 2.1 units from frame
        // 82 to 83, but only 0.4 from frame 68 to 69.
        this.vertices[83] = new float[] { -226.2f, -220.4f, 258.5f, -220.4f, 258.5f, 243.4f, -226.2f, 243.4f };
        this.vertices[84] = new float[] { -225.5f, -219.1f, 257.8f, -219.1f, 257.8f, 245.7f, -225.5f, 245.7f };
        this.vertices[85] = new float[] { -224.8f, -217.9f, 257.2f, -217.9f, 257.2f, 247.9f, -224.8f, 247.9f };
        this.vertices[86] = new float[] { -224.1f, -216.5f, 256.5f, -216.5f, 256.5f, 250.3f, -224.1f, 250.3f };
        this.vertices[87] = new float[] { -223.4f, -215f, 255.7f, -215f, 255.7f, 253f, -223.4f, 253f };
        // Last row, index 88, which is totalFrames minus one; a row past this index would fall
        // outside the table.
        this.vertices[88] = new float[] { -222.6f, -213.5f, 254.9f, -213.5f, 254.9f, 255.7f, -222.6f, 255.7f };
        // Opacity per quad, from 255 (opaque) to 0 (invisible). Every two-quad opening frame keeps
        // both layers at 255, so fading happens only in the single-quad tails.
        this.alpha[0] = new int[] { 255, 255 };
        this.alpha[1] = new int[] { 255, 255 };
        this.alpha[2] = new int[] { 255, 255 };
        this.alpha[3] = new int[] { 255, 255 };
        this.alpha[4] = new int[] { 255, 255 };
        this.alpha[5] = new int[] { 255, 255 };
        this.alpha[6] = new int[] { 255, 255 };
        this.alpha[7] = new int[] { 255, 255 };
        // The first group's fade runs over indices 8 to 30 and speeds up. The drop per frame grows
        // from 3 (255 to 252) to 20 (20 to 0), so the quad lingers and then vanishes quickly.
        this.alpha[8] = new int[] { 255 };
        this.alpha[9] = new int[] { 252 };
        this.alpha[10] = new int[] { 249 };
        this.alpha[11] = new int[] { 244 };
        this.alpha[12] = new int[] { 239 };
        this.alpha[13] = new int[] { 233 };
        this.alpha[14] = new int[] { 226 };
        this.alpha[15] = new int[] { 218 };
        this.alpha[16] = new int[] { 209 };
        this.alpha[17] = new int[] { 200 };
        this.alpha[18] = new int[] { 189 };
        this.alpha[19] = new int[] { 178 };
        this.alpha[20] = new int[] { 166 };
        this.alpha[21] = new int[] { 153 };
        this.alpha[22] = new int[] { 139 };
        this.alpha[23] = new int[] { 125 };
        this.alpha[24] = new int[] { 109 };
        this.alpha[25] = new int[] { 93 };
        this.alpha[26] = new int[] { 76 };
        this.alpha[27] = new int[] { 58 };
        this.alpha[28] = new int[] { 39 };
        this.alpha[29] = new int[] { 20 };
        this.alpha[30] = new int[] { 0 };
        // Second group opening, with both quads fully opaque again; each row is a fixed value, so
        // the zero at index 30 does not carry over.
        this.alpha[31] = new int[] { 255, 255 };
        this.alpha[32] = new int[] { 255, 255 };
        this.alpha[33] = new int[] { 255, 255 };
        this.alpha[34] = new int[] { 255, 255 };
        this.alpha[35] = new int[] { 255, 255 };
        this.alpha[36] = new int[] { 255, 255 };
        this.alpha[37] = new int[] { 255, 255 };
        this.alpha[38] = new int[] { 255, 255 };
        // The second fade is shorter, 20 frames, so its steps are larger: 3 first, then 5, 5, 7,
        // rising to 23 at the end (23 to 0).
        this.alpha[39] = new int[] { 255 };
        this.alpha[40] = new int[] { 252 };
        this.alpha[41] = new int[] { 247 };
        this.alpha[42] = new int[] { 242 };
        this.alpha[43] = new int[] { 235 };
        this.alpha[44] = new int[] { 227 };
        this.alpha[45] = new int[] { 218 };
        this.alpha[46] = new int[] { 208 };
        this.alpha[47] = new int[] { 197 };
        this.alpha[48] = new int[] { 185 };
        this.alpha[49] = new int[] { 171 };
        this.alpha[50] = new int[] { 157 };
        this.alpha[51] = new int[] { 141 };
        this.alpha[52] = new int[] { 124 };
        this.alpha[53] = new int[] { 106 };
        this.alpha[54] = new int[] { 87 };
        this.alpha[55] = new int[] { 67 };
        this.alpha[56] = new int[] { 45 };
        this.alpha[57] = new int[] { 23 };
        this.alpha[58] = new int[] { 0 };
        // Third group opening, with two entries per row to match the 16-float rows, as in the
        // other groups.
        this.alpha[59] = new int[] { 255, 255 };
        this.alpha[60] = new int[] { 255, 255 };
        this.alpha[61] = new int[] { 255, 255 };
        this.alpha[62] = new int[] { 255, 255 };
        this.alpha[63] = new int[] { 255, 255 };
        this.alpha[64] = new int[] { 255, 255 };
        this.alpha[65] = new int[] { 255, 255 };
        this.alpha[66] = new int[] { 255, 255 };
        // Indices 67 and 68 both hold full opacity, so this fade starts one frame later in its
        // group. It still ends at 0 on index 88, with 20 falling steps from index 69 on.
        this.alpha[67] = new int[] { 255 };
        this.alpha[68] = new int[] { 255 };
        this.alpha[69] = new int[] { 252 };
        this.alpha[70] = new int[] { 248 };
        this.alpha[71] = new int[] { 243 };
        this.alpha[72] = new int[] { 237 };
        this.alpha[73] = new int[] { 229 };
        this.alpha[74] = new int[] { 221 };
        this.alpha[75] = new int[] { 212 };
        this.alpha[76] = new int[] { 202 };
        this.alpha[77] = new int[] { 190 };
        this.alpha[78] = new int[] { 178 };
        this.alpha[79] = new int[] { 165 };
        this.alpha[80] = new int[] { 151 };
        this.alpha[81] = new int[] { 135 };
        this.alpha[82] = new int[] { 119 };
        this.alpha[83] = new int[] { 101 };
        this.alpha[84] = new int[] { 83 };
        this.alpha[85] = new int[] { 64 };
        this.alpha[86] = new int[] { 43 };
        this.alpha[87] = new int[] { 22 };
        this.alpha[88] = new int[] { 0 };
        // Runs last, after the frame tables, totalFrames, labels and animations are all assigned,
        // so anything the base setup reads from these fields is already complete.
        base.init();
    }
}
