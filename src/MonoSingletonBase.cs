using UnityEngine;

/// <summary>
/// MonoBehaviour 单例基类：Instance 先找场景里的对象，找不到就新建一个 GameObject 挂上
/// </summary>
public class MonoSingletonBase<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<T>();
				if (instance == null) {
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}
}
