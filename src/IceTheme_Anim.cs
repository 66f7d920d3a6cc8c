/*
 * Fills in the sprite tables for one themed animation set: eight frame labels, a list of animation
 * IDs, and for each of eight frames a texture rectangle and a matching quad in local coordinates,
 * then hands off to the base class init.
 */
using UnityEngine;

public class IceTheme_Anim : Anim {
			
	public IceTheme_Anim ()
	{
	}
	
	public override void init ()
	{
        offsetY = 0.0F;
			
		labels = new string[]{
			"plant1", 
			"plant2", 
			"plant3", 
			"plant4", 
			"plant5", 
			"plant6", 
			"plant7", 
			"plant8"
		};

		animations = new int[]{
			(int)ANIMATIONS.IDLE,
			(int)ANIMATIONS.MOCK,
			(int)ANIMATIONS.HAPPY,
			(int)ANIMATIONS.WAVE,
			(int)ANIMATIONS.JUMP,
			(int)ANIMATIONS.STUNNED,
			(int)ANIMATIONS.BLINK,
			(int)ANIMATIONS.ANGRY,
			(int)ANIMATIONS.OPEN_CLOSE,
		};

		// Sizes both jagged arrays; each index 0 to 7 below gets one four-corner entry in each.
		totalFrames = 8;
		uvts = new float [totalFrames][];
		vertices = new float [totalFrames][];
		
		// Each uvts entry lists four (u, v) corners in the order min-min, max-min, max-max,
		// min-max; frame 0 covers u and v from 0 to 0.19677.
		uvts[0] = new float[]{
			0.0F, 0.0F,
			0.19677F, 0.0F,
			0.19677F, 0.19677F,
			0.0F, 0.19677F,
		};
	
		uvts[1] = new float[]{
			0.00000F, 0.20068F,
			0.33154F, 0.20068F,
			0.33154F, 0.58789F,
			0.00000F, 0.58789F,
		};
		
		uvts[2] = new float[]{
			0.0F, 0.59179F,
			0.12597F, 0.59179F,
			0.12597F, 0.66796F,
			0, 0.66796F
		};

		uvts[3] = new float[]{
			0.00000F, 0.67187F,
			0.17431F, 0.67187F,
			0.17431F, 0.78759F,
			0.00000F, 0.78759F
		};

		uvts[4] = new float[]{
			0.00000F, 0.79150F,
			0.20263F, 0.79150F,
			0.20263F, 0.95458F,
			0.00000F, 0.95458F,
		};

		uvts[5] = new float[]{
			0.33544F, 0.00000F,
			0.61083F, 0.00000F,
			0.61083F, 0.27685F,
			0.33544F, 0.27685F
		};

		uvts[6] = new float[]{
			0.33544F, 0.28076F,
			0.65429F, 0.28076F,
			0.65429F, 0.71826F,
			0.33544F, 0.71826F
		};

		uvts[7] = new float[]{
			0.65820F, 0.00000F,
			1.05078F, 0.00000F,
			1.05078F, 0.55029F,
			0.65820F, 0.55029F
		};

        // Vertices use the same corner order in (x, y); frame 0 spans x from -118.3 to 95.9, 214.2
        // wide, and y from -180.3 to 33.4, 213.7 tall.
        vertices[0] = new float[]{
			-118.3F, -180.3F,
			95.9F, -180.3F,
			95.9F, 33.4F,
			-118.3F, 33.4F
		};

		vertices[1] = new float[]{
			-115.2F, -392.2F,
			242.8F, -392.2F,
			242.8F, 26F,
			-115.2F, 26F
		};

		vertices[2] = new float[]{
			-80.1F, -57.5F,
			56.7F, -57.5F,
			56.7F, 25.9F,
			-80.1F, 25.9F
		};

		vertices[3] = new float[]{
			-92.4F, -82.5F,
			96.4F, -82.5F,
			96.4F, 43.3F,
			-92.4F, 43.3F
		};

		vertices[4] = new float[]{
			-132.5F, -129.1F,
			87.2F, -129.1F,
			87.2F, 48.1F,
			-132.5F, 48.1F
		};

		vertices[5] = new float[]{
			-127.8f, -232.7f,
			170.0f, -232.7f,
			170.0f, 66.2f,
			-127.8f, 66.2f
		};

		vertices[6] = new float[]{
			-181.5f, -407.6f,
			163.4f, -407.6f,
			163.4f, 64.8f,
			-181.5f, 64.8f
		};

		vertices[7] = new float[]{
			-170.2f, -546.3f,
			254.0f, -546.3f,
			254.0f, 47.9f,
			-170.2f, 47.9f
		};

        // Runs the base class setup only after every table above is assigned.
        base.init();
	}
}
