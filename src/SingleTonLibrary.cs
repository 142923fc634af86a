// 单例库的命名空间（BossUI 引用此命名空间）；单例基类是 SingletonBase 和 MonoSingletonBase
namespace SingleTonLibrary {
}
