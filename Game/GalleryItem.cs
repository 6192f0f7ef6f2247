using UnityEngine;

/// <summary>
/// Holds a list of gallery item objects set in the editor.
/// </summary>
public class GalleryItem : MonoBehaviour {
	
	public GameObject[] itemlist;						// 갤러리 아이템(에피소드) 변수
}
