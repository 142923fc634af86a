namespace SingleTonLibrary {

	/// <summary>
	/// 单例库（BossUI 引用此命名空间）；单例基类是 SingletonBase 和 MonoSingletonBase
	/// </summary>
	public interface ISingleton {
	}
}
