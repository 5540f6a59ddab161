/*
 * Animates six tutorial text sprites. Setting a static show flag, as Obstacles does for text3 and
 * text4, slides that sprite toward (0.1, 3) while it fades in. On arrival the flag is cleared and
 * a delayed RemoveTut call sets the matching instance hide flag, which slides the sprite down to y
 * -8 while it fades out. RemoveTut1 also starts text2, so the first two texts chain. Texts 5 and 6
 * are made from prefabs on demand and destroyed by name once hidden.
 */
using UnityEngine;

public class TutTexts : MonoBehaviour {
	
	/// <summary>
	/// Static show flags persist across scene loads, which is why Start clears the first four.
	/// </summary>
	public static bool text1 = false;
	public static bool text2;

	public static bool text3;
	public static bool text4;

	/// <summary>
	/// Instance hide flags, each set by its RemoveTut method.
	/// </summary>
	public bool text12;
	public bool text22;

	public bool text32;
	public bool text42;

	public static bool text5;

	public static bool text6;




	public bool text52;
	public bool text62;

	public GameObject text1GO;
	public GameObject text2GO;

	public GameObject text3GO;
	public GameObject text4GO;

	public GameObject text5GO;

	public GameObject text6GO;

	Color color1;
	Color color2;

	Color color3;
	Color color4;

	Color color5;

	Color color6;

	public GameObject text5Prefab;
	public GameObject text6Prefab;

	
	// Use this for initialization
	void Start () {
		text1 = false;
		text2 = false;
		text3 = false;
		text4 = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(text1){
			// Speed eases out as |y - 3| * 4 + 2.5 units per second: 28.5 from y 9.5 and 2.5 at
			// the target.
			text1GO.transform.position = Vector3.MoveTowards(text1GO.transform.position, new Vector3(0.1f, 3, 0), (Mathf.Abs(text1GO.transform.position.y - 3)*4 + 2.5f)*Time.deltaTime);
			
			color1 = text1GO.GetComponent<SpriteRenderer>().color;
			// Alpha (8 - y) / 5 is 0 at y 8 and 1 at y 3.
			color1.a = (8 - text1GO.transform.position.y)/5;
			text1GO.GetComponent<SpriteRenderer>().color = color1;
			
			// Exact comparison works because MoveTowards returns the target itself once it is
			// within one step; clearing text1 schedules RemoveTut1 once per show.
			if(text1GO.transform.position.y == 3){
				Invoke("RemoveTut1", 2f);
				text1 = false;
			}
		}
		if(text12){
			
			// Speed grows with distance below y 3: 5 units per second at the start and 71 at y -8.
			text1GO.transform.position = Vector3.MoveTowards(text1GO.transform.position, new Vector3(0.1f, -8, 0), (Mathf.Abs(text1GO.transform.position.y - 3)*6 + 5)*Time.deltaTime);
			
			color1 = text1GO.GetComponent<SpriteRenderer>().color;
			// Alpha (8 + y) / 11 fades from 1 at y 3 to 0 at y -8.
			color1.a = (8 + text1GO.transform.position.y)/11;
			text1GO.GetComponent<SpriteRenderer>().color = color1;
			
			if(text1GO.transform.position.y == -8){
				text12 = false;
			}
		}
		
		
		// Texts 2 to 4 repeat the text1 show and hide steps on their own objects.
		if(text2){
			text2GO.transform.position = Vector3.MoveTowards(text2GO.transform.position, new Vector3(0.1f, 3, 0), (Mathf.Abs(text2GO.transform.position.y - 3)*4 + 2.5f)*Time.deltaTime);
			
			color2 = text2GO.GetComponent<SpriteRenderer>().color;
			color2.a = (8 - text2GO.transform.position.y)/5;
			text2GO.GetComponent<SpriteRenderer>().color = color2;
			
			if(text2GO.transform.position.y == 3){
				Invoke("RemoveTut2", 2f);
				text2 = false;
			}
		}
		if(text22){
			
			text2GO.transform.position = Vector3.MoveTowards(text2GO.transform.position, new Vector3(0.1f, -8, 0), (Mathf.Abs(text2GO.transform.position.y - 3)*6 + 5)*Time.deltaTime);
			
			color2 = text2GO.GetComponent<SpriteRenderer>().color;
			color2.a = (8 + text2GO.transform.position.y)/11;
			text2GO.GetComponent<SpriteRenderer>().color = color2;
			
			if(text2GO.transform.position.y == -8){
				text22 = false;
			}
		}
		
		
		if(text3){
			text3GO.transform.position = Vector3.MoveTowards(text3GO.transform.position, new Vector3(0.1f, 3, 0), (Mathf.Abs(text3GO.transform.position.y - 3)*4 + 2.5f)*Time.deltaTime);
			
			color3 = text3GO.GetComponent<SpriteRenderer>().color;
			color3.a = (8 - text3GO.transform.position.y)/5;
			text3GO.GetComponent<SpriteRenderer>().color = color3;
			
			if(text3GO.transform.position.y == 3){
				Invoke("RemoveTut3", 2f);
				text3 = false;
			}
		}
		if(text32){
			
			text3GO.transform.position = Vector3.MoveTowards(text3GO.transform.position, new Vector3(0.1f, -8, 0), (Mathf.Abs(text3GO.transform.position.y - 3)*6 + 5)*Time.deltaTime);
			
			color3 = text3GO.GetComponent<SpriteRenderer>().color;
			color3.a = (8 + text3GO.transform.position.y)/11;
			text3GO.GetComponent<SpriteRenderer>().color = color3;
			
			if(text3GO.transform.position.y == -8){
				text32 = false;
			}
		}
		
		
		if(text4){
			text4GO.transform.position = Vector3.MoveTowards(text4GO.transform.position, new Vector3(0.1f, 3, 0), (Mathf.Abs(text4GO.transform.position.y - 3)*4 + 2.5f)*Time.deltaTime);
			
			color4 = text4GO.GetComponent<SpriteRenderer>().color;
			color4.a = (8 - text4GO.transform.position.y)/5;
			text4GO.GetComponent<SpriteRenderer>().color = color4;
			
			if(text4GO.transform.position.y == 3){
				Invoke("RemoveTut4", 2f);
				text4 = false;
			}
		}
		if(text42){
			
			text4GO.transform.position = Vector3.MoveTowards(text4GO.transform.position, new Vector3(0.1f, -8, 0), (Mathf.Abs(text4GO.transform.position.y - 3)*6 + 5)*Time.deltaTime);
			
			color4 = text4GO.GetComponent<SpriteRenderer>().color;
			color4.a = (8 + text4GO.transform.position.y)/11;
			text4GO.GetComponent<SpriteRenderer>().color = color4;
			
			if(text4GO.transform.position.y == -8){
				text42 = false;
			}
		}
		
		
		
		
		if(text5){
			
			// Unity compares a destroyed object equal to null, so after the hide step destroys
			// tut5Text, a new show creates a fresh copy at y 9.5.
			if(text5GO == null){
				text5GO = Instantiate(text5Prefab, new Vector2(0, 9.5f), Quaternion.identity) as GameObject;
				text5GO.name = "tut5Text";
			}
			
			text5GO.transform.position = Vector3.MoveTowards(text5GO.transform.position, new Vector3(0.1f, 3, 0), (Mathf.Abs(text5GO.transform.position.y - 3)*4 + 2.5f)*Time.deltaTime);
			
			color5 = text5GO.GetComponent<SpriteRenderer>().color;
			color5.a = (8 - text5GO.transform.position.y)/5;
			text5GO.GetComponent<SpriteRenderer>().color = color5;
			
			if(text5GO.transform.position.y == 3){
				// Texts 5 and 6 stay up for 1.2 seconds instead of 2.
				Invoke("RemoveTut5", 1.2f);
				text5 = false;
			}
		}
		if(text52){
			
			text5GO.transform.position = Vector3.MoveTowards(text5GO.transform.position, new Vector3(0.1f, -8, 0), (Mathf.Abs(text5GO.transform.position.y - 3)*6 + 5)*Time.deltaTime);
			
			color5 = text5GO.GetComponent<SpriteRenderer>().color;
			color5.a = (8 + text5GO.transform.position.y)/11;
			text5GO.GetComponent<SpriteRenderer>().color = color5;
			
			if(text5GO.transform.position.y == -8){
				text52 = false;
				// Found through the name given at creation.
				Destroy(GameObject.Find("tut5Text"));
			}
		}
		
		
		
		
		if(text6){
			
			// Same on-demand creation as text 5, named tut6Text for its own removal.
			if(text6GO == null){
				text6GO = Instantiate(text6Prefab, new Vector2(0, 9.5f), Quaternion.identity) as GameObject;
				text6GO.name = "tut6Text";
			}
			
			text6GO.transform.position = Vector3.MoveTowards(text6GO.transform.position, new Vector3(0.1f, 3, 0), (Mathf.Abs(text6GO.transform.position.y - 3)*4 + 2.5f)*Time.deltaTime);
			
			color6 = text6GO.GetComponent<SpriteRenderer>().color;
			color6.a = (8 - text6GO.transform.position.y)/5;
			text6GO.GetComponent<SpriteRenderer>().color = color6;
			
			if(text6GO.transform.position.y == 3){
				Invoke("RemoveTut6", 1.2f);
				text6 = false;
			}
		}
		if(text62){
			
			text6GO.transform.position = Vector3.MoveTowards(text6GO.transform.position, new Vector3(0.1f, -8, 0), (Mathf.Abs(text6GO.transform.position.y - 3)*6 + 5)*Time.deltaTime);
			
			color6 = text6GO.GetComponent<SpriteRenderer>().color;
			color6.a = (8 + text6GO.transform.position.y)/11;
			text6GO.GetComponent<SpriteRenderer>().color = color6;
			
			if(text6GO.transform.position.y == -8){
				text62 = false;
				Destroy(GameObject.Find("tut6Text"));
			}
		}
		
		
		
		
	}
	
	/// <summary>
	/// Hiding text 1 and showing text 2 start together, so text 2 follows without outside help.
	/// </summary>
	void RemoveTut1(){
		text12 = true;
		text2 = true;
	}
	/// <summary>
	/// RemoveTut2 to RemoveTut6 only start their own text's hide.
	/// </summary>
	void RemoveTut2(){
		text22 = true;
	}
	void RemoveTut3(){
		text32 = true;
	}
	void RemoveTut4(){
		text42 = true;
	}
	void RemoveTut5(){
		text52 = true;
	}
	void RemoveTut6(){
		text62 = true;
	}
}
