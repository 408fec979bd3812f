/*
 * A plain data record for an inventory entry: icon, description, number, and found and used flags.
 * Each is exposed through a get/set property with no checks.
 */
using UnityEngine;

public class ElementoInventario {
	private bool 		elemento_encontrado;
	private bool 		elemento_utilizado;
	private int		 	nro_elemento;
	private string		descripcion;
	private Texture2D	t_icono_elemento;

	public Texture2D TIconoElemento {
		get {
			return this.t_icono_elemento;
		}
		set {
			 t_icono_elemento = value;
		}
	}

	public string Descripcion {
		get {
			return this.descripcion;
		}
		set {
			descripcion = value;
		}
	}

	/// <summary>
	/// Doors compare this number with their required object number.
	/// </summary>
	public int NroElemento {
		get {
			return this.nro_elemento;
		}
		set {
			nro_elemento = value;
		}
	}

	public bool ElementoEncontrado {
		get {
			return this.elemento_encontrado;
		}
		set {
			elemento_encontrado = value;
		}
	}

	public bool ElementoUtilizado {
		get {
			return this.elemento_utilizado;
		}

		set {
			elemento_utilizado = value;
		}
	}
}
