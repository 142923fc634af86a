// 枚举的命名空间（PlayerInputControllor 引用此命名空间）
namespace AllEnum {
}
