// Stand-in for a lightning-arc effect's settings component: a renderer's part, not rebuilt here.
// LightningManager only collects these with FindObjectsOfType.
using UnityEngine;

public class LightningSettings : MonoBehaviour {
}
