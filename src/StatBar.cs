using UnityEngine;

public class StatBar : MonoBehaviour {
}
