using UnityEngine;

// E X T R A = A R T = L A N G U A G E
public class EducationSceneExtraMoving : MonoBehaviour {
	bool isTurn=false;	// 초기값은 정방향 즉, 정면이 보이는 방향.
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void startArtTeacherMoving(Vector3 posExtra){
		isTurn=false;
		moveArtTeacher(posExtra);
	}
	
	void moveArtTeacher(Vector3 posExtra){
		// isTurn stays true after the first return leg, so every later forward leg flips back
		// here. This pairs with the flip on the return leg, so the sprite faces the way it moves.
		if(isTurn==true){   // 역방향으로 움직이는 중이면 처음 시작할때 스프라이트의 방향을 바꿔주면서 시작!!
			this.GetComponent<exSprite>().HFlip();
		}
		// The forward leg goes 70 up and 70 right in local space. Each leg lasts 1/aniSpeed
		// seconds, so aniSpeed 2 gives 0.5s.
		iTween.MoveTo(this.gameObject,iTween.Hash("isLocal",true,"x",posExtra.x+70f,"y",posExtra.y+70f,
		                                          "easeType","linear","time",1f/(MainGameData.Instance.aniSpeed),
		                                          "oncomplete","turnMoveArtTeacher","oncompleteparams",posExtra
		                                          ));
	}
	
	void turnMoveArtTeacher(Vector3 posExtra){
		isTurn=true;   //정방향 --> 역방향
		this.GetComponent<exSprite>().HFlip();
		
		iTween.MoveTo(this.gameObject,iTween.Hash("isLocal",true,"x",posExtra.x,"y",posExtra.y,
		                                          "easeType","linear","time",1f/(MainGameData.Instance.aniSpeed),
		                                          "oncomplete","moveArtTeacher","oncompleteparams",posExtra
		                                          ));
	}
	public void startLanguageTeacherMoving(Vector3 posExtra){
		isTurn=false;
		moveLanguageTeacher(posExtra);
	}
	
	void moveLanguageTeacher(Vector3 posExtra){
		if(isTurn==true){   // 역방향으로 움직이는 중이면 처음 시작할때 스프라이트의 방향을 바꿔주면서 시작!!
			this.GetComponent<exSprite>().HFlip();
		}
		
		// The language teacher moves only along x, 100 to the left.
		iTween.MoveTo(this.gameObject,iTween.Hash("isLocal",true,"x",posExtra.x-100f,
		                                          "easeType","linear","time",1f/(MainGameData.Instance.aniSpeed),
		                                          "oncomplete","rurnMoveLanguageTeacher","oncompleteparams",posExtra
		                                          ));
	}
	
	/// <summary>
	/// iTween calls this by the "oncomplete" string name, so renaming it also means changing that
	/// string.
	/// </summary>
	void rurnMoveLanguageTeacher(Vector3 posExtra){
		isTurn=true;   //정방향 --> 역방향
		this.GetComponent<exSprite>().HFlip();
		
		iTween.MoveTo(this.gameObject,iTween.Hash("isLocal",true,"x",posExtra.x,
		                                          "easeType","linear","time",1f/(MainGameData.Instance.aniSpeed),
		                                          "oncomplete","moveLanguageTeacher","oncompleteparams",posExtra
		                                          ));
	}

	public void AllStop()
	{
		// Without arguments this stops every iTween in the scene, not only this object's.
		iTween.Stop();
	}
}
