// Plain stand-in for Unity's KeyCode (UnityEngine): the keys the game reads, with Unity's values.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        Space = 32,
        Alpha2 = 50,
        Alpha3 = 51,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        I = 105,
        J = 106,
        K = 107,
        M = 109,
        P = 112,
        Q = 113,
        S = 115,
        T = 116,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276
    }
}
