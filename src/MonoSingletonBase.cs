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

	/// <summary>
	/// 实例还在（不新建）：场景卸载时先销毁的单例不会被 OnDisable、OnDestroy 重新建出来
	/// </summary>
	public static bool HasInstance {
		get { return instance != null; }
	}
}
