// Stand-in for the Image Effects package's TwirlEffect, a camera image effect: a renderer's part,
// not rebuilt here. The scripts only switch it on and off through enabled.
using UnityEngine;

public class TwirlEffect : MonoBehaviour {
}
