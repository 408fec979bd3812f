/*
 * A component holding an integer x and y pair, exposed as plain properties.
 */
using UnityEngine;

public class PosicionesXY : MonoBehaviour {
	int posx;
	int posy;
	public int Posx {
		get {
			return this.posx;
		}
		set {
			posx = value;
		}
	}
	public int Posy {
		get {
			return this.posy;
		}
		set {
			posy = value;
		}
	}
}
