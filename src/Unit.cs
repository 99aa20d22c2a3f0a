/*
 * Shared scene helpers: a name search over a whole subtree, reparenting, and loading from
 * Resources.
 */
using UnityEngine;

namespace common {
	/// <summary>
	/// シーンのオブジェクトを扱う共通処理
	/// </summary>
	public static class Unit {

		//子孫から名前で探す（深さ優先・非アクティブも含む）　無ければnull
		public static GameObject FindGameObject (Transform root, string name) {
			// Each child is checked, then its own subtree, before the next sibling; with duplicate
			// names the first one found wins.
			foreach (Transform child in root) {
				if (child.name == name) {
					return child.gameObject;
				}
				GameObject obj = FindGameObject (child, name);
				if (obj != null) {
					return obj;
				}
			}
			return null;
		}

		//親を変える　ローカルの配置はそのまま
		public static void SetParent (GameObject parent, GameObject child) {
			child.transform.SetParent (parent.transform, false);
		}

		//Resourcesからプレハブ読み出し
		public static Object FindPrefab (string path) {
			return Resources.Load (path);
		}
	}
}
