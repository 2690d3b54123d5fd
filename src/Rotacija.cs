using UnityEngine;

/// <summary>
/// The type of PuzzlePiece's public field rotacija, a component the scene may hand a piece. No
/// script calls anything on it.
/// </summary>
public class Rotacija : MonoBehaviour {
}
