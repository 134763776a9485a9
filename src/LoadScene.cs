using UnityEngine;

public class LoadScene : MonoBehaviour {

	public string SceneName;

	void OnClick()
	{
		if(SceneName=="Quit")
		{
			#if UNITY_EDITOR
				UnityEditor.EditorApplication.isPlaying=false;
			#else
				Application.Quit();
			#endif
		}
		else
		{
			Application.LoadLevel(SceneName);
		}

	}

}
