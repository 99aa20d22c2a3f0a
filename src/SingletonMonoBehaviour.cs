/*
 * The first access finds a T in the scene and caches it; if there is none, an error is logged,
 * null is returned and the search runs again on the next access.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {
	//シングルトンのインスタンス

	private static T instance;
	public static T Instance{
		get{
			if (instance == null) {
				//クラスの型を取得して、見つかったオブジェクトをインスタンスへ設定
				instance = (T)FindObjectOfType (typeof(T));

				//見つからない場合はエラーを出力
				if (instance == null) {
					Debug.LogError (typeof(T) + "is nothing");

				}
			}
			//シングルトンを返す
			return instance;
		}
	}

}
