using UnityEngine;

/// <summary>
/// The gameplay radar; Cinematics enables it when the intro hands over.
/// </summary>
public class Radar : MonoBehaviour
{
}
