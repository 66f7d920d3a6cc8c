using UnityEngine;
using UnityEngine.UI;

public class SpeechBubble: MonoBehaviour {

	public GameObject attachTo;
	public Text myText;
	public Canvas myCanvas;
	private float lineCount;

	public MeshFilter bg;

	private Vector2 defaultSize= new Vector2(300,130);

	private float startTime;
	private float totalTime;

	public bool dontKill;

	private float uniqueZ;

	/// <summary>
	/// Shared by every bubble. Each init adds 2 and wraps once past 4100, for example 4100 to 4102
	/// and then back to 4001.
	/// </summary>
	static int pos=4000;
	/// <summary>
	/// Shared depth offset. Each init steps it by -0.0015 and resets it once below -0.0045. The
	/// values cycle -0.0016, -0.0031, -0.0001, so bubbles created one after another sit at
	/// different depths.
	/// </summary>
	static float speechBubbleUniqueZ=-0.0001f;
	private float extraHeight;
	private float yp;
	public bool isHosts;
	public bool temporary;

	public void init(GameObject who, string text, float extraHeight=0, float minimumTime=3){
		this.extraHeight=extraHeight;
		pos+=2;
		if(pos>4100){
			pos=4001;
		}
		// Each init gets a fresh mesh. setbg clears it and rebuilds it.
		bg.mesh=new Mesh();
		attachTo=who;	
		myText.text=text;
		//set the actual width and height of the bubble after checking the length of text
		if(isHosts){
			int i=0;
			defaultSize= new Vector2(380,20);
			// Widens the canvas by 2 per pass up to 500. After that it shrinks the font by 1 per
			// pass until the preferred height is 124 or less. The 1000-pass cap stops text that
			// never fits from looping forever.
			while(myText.preferredHeight>124&&i<1000){
				defaultSize.x+=2;
				if(defaultSize.x>=500){
					defaultSize.x=500;
					myText.fontSize-=1;
				}
				transform.Find("Canvas").GetComponent<RectTransform>().sizeDelta=defaultSize;
				i+=1;
			}
		}
		startTime=Time.time;
		// setbg snaps the bubble onto attachTo, so the offset below has to be added after it.
		setbg();
		speechBubbleUniqueZ-=0.0015f;
		if(speechBubbleUniqueZ<-0.0045f){
			speechBubbleUniqueZ=-0.0001f;
		}
		uniqueZ=speechBubbleUniqueZ;
		// Raises the bubble by 0.25 divided by its own x scale, plus extraHeight. For example, a
		// scale of 0.5 with no extra height gives 0.5.
		transform.localPosition+=new Vector3(0,0.25f/gameObject.transform.localScale.x+extraHeight,uniqueZ);
		// One extra second per 30 characters. For example, 90 characters with the default 3 gives
		// 6 seconds.
		totalTime=minimumTime+text.Length/30f;
	}

	/// <summary>
	/// Unity only sends this to objects with a collider. A click removes the bubble even when
	/// dontKill is set.
	/// </summary>
	void OnMouseDown(){
		Destroy(gameObject);
	}

	void OnDestroy(){
		Destroy(bg.mesh);
	}
	//creat the vertices for the bubble background
	void setbg(){
		MeshBuilder meshBuilder = new MeshBuilder();
		bg.mesh.Clear();

		float[] uvx=new float[4]{0,.1f,.9f,1f};

		float[] uvy=new float[4]{0,.1f,.9f,1f};
		yp=0;
		float xp=4.2f;

		//adjust the size of the bubble based on the text
		float maxX=myText.preferredWidth*.01f+.8f;
		// Pixels are scaled by 0.01. For example, a preferred width of 200 gives maxX 2.8, and a
		// preferred height of 130 gives maxY 0.8.
		float maxY=myText.preferredHeight*.01f-.5f;
		if(maxY<0){
			maxY=0;
		}
		// The 1.4 minimum keeps the two inner columns (maxX-0.42 and 0.42) from crossing.
		if(maxX<1.4f){
			maxX=1.4f;
		}
		if(isHosts){
			maxX=myText.preferredWidth*.01f+.8f;
			if(myText.preferredHeight>32){
				// Host bubbles taller than 32 take their width from the canvas instead of the
				// text.
				maxX=myCanvas.GetComponent<RectTransform>().sizeDelta.x*.01f+.4f;
			}
			if(maxX<1.4f){
				maxX=1.4f;
			}
		}
		else if(maxX>4.2f){
			maxX=4.2f;
		}
		//final mesh should have 16 vertices and be made up of 9 Quads. first loop is for width second loop is for height
		for(int i = 0; i < 4; i++){
			//first column of triangles
			if(i==0){
				// Column x runs maxX, maxX-0.42, 0.42, 0. The two 0.42 edge columns keep a fixed
				// width.
				xp=maxX;
			}
			//second column
			if(i==1){
				xp=maxX-.42f;
			}
			//third column
			if(i==2){
				xp=.42f;
			}
			//fourth column
			if(i==3){
				xp=0f;
			}
			yp=0;
			// Row y runs 0, 0.5, 0.5+maxY, 1+maxY. Only the middle band stretches, and UVs 0.1 and
			// 0.9 keep the border texture unstretched.
			for(int j = 0; j < 4; j++){
				Vector3 addVert=Vector3.zero;

				addVert.x=xp;
				addVert.y=yp;
				if(j==0||j==2){
					yp+=.5f;
				}
				if(j==1){
					yp+=maxY;
				}
				meshBuilder.Vertices.Add(Vector3.zero+addVert);
				meshBuilder.Normals.Add(Vector3.up);
				Vector2 newUV=new Vector2(uvx[i], uvy[j]);
				meshBuilder.UVs.Add(newUV);
				
			}

		}
		//create triangles for the fill verticies
		int indes=0;
		// Vertex index is column*4+row. Index+4 is the same row one column over. Each of the 3
		// column strips gets 3 quads.
		for(int i=0;i<3;i++){
			meshBuilder.AddTriangle(indes, indes + 4, indes + 1);
			meshBuilder.AddTriangle(indes + 1, indes + 4, indes + 5);
			meshBuilder.AddTriangle(indes + 1, indes + 5, indes + 2);
			meshBuilder.AddTriangle(indes + 2, indes + 5, indes + 6);
			meshBuilder.AddTriangle(indes + 2, indes + 6, indes + 3);
			meshBuilder.AddTriangle(indes + 3, indes + 6, indes + 7);
			indes+=4;
		}
		meshBuilder.CreateMesh(bg.mesh);
		//scaling and movement for the speech bubble canvas on the y axis
		if(myText.preferredHeight<40){
			// Moves the canvas only for short text and only while its y scale is positive.
			if(myCanvas.GetComponent<RectTransform>().localScale.y>0){
				myCanvas.GetComponent<RectTransform>().localPosition=new Vector3(-.1f,1.2f,0);
			}
		}
		transform.position=attachTo.transform.position;
		// Only roll is copied from the camera, so the bubble stays upright on screen.
		transform.rotation=Quaternion.Euler(0, 0, Camera.main.transform.eulerAngles.z);
	}

	/// <summary>
	/// Overwrites myText.text, which replaces the bubble's message.
	/// </summary>
	float GetSpaceWidth() {
		myText.text = "x x";
		float all = myText.GetComponent<Renderer> ().bounds.extents.x * 2;
		all -= GetWordWidth ("xx");
		return all;
	}

	float GetWordWidth(string word) {
		myText.text = word;
		return myText.GetComponent<Renderer> ().bounds.extents.x * 2;
	}

	void Update () {
		//destroy after calculated amount of time
		if(attachTo!=null){
			// Repeats init's placement every frame so the bubble follows its target.
			transform.position=attachTo.transform.position;
			transform.localPosition+=new Vector3(0,0.25f/gameObject.transform.localScale.x+extraHeight,uniqueZ);
			transform.rotation=Quaternion.Euler(0, 0, Camera.main.transform.eulerAngles.z);
			if(Time.time-startTime>totalTime){
				if(!dontKill){
					Destroy(gameObject);
				}
			}
		}
		else{
			// A lost target removes the bubble at once unless dontKill is set.
			if(!dontKill){
				Destroy(gameObject);
			}
		}
	}

}
