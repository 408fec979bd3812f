using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ProcesaXML {
	
	/// <summary>
	/// Keeps the saved game (level, IQ and photo numbers) as XML in one file inside the folder given.
	/// With no save yet the reads give 0, 0 and no photos.
	/// </summary>
	public static class ReadWriteXML {
		
		private const string archivo = "partida.xml";
		
		/// <summary>
		/// Replaces the whole file; any failure, including a bad folder path, gives false instead
		/// of throwing.
		/// </summary>
		public static bool WriteGeneral(int nivel, int iq, List<int> fotos, string filePath){
			try{
				Directory.CreateDirectory(filePath);
				XmlDocument doc = new XmlDocument();
				XmlElement partida = doc.CreateElement("partida");
				doc.AppendChild(partida);
				partida.SetAttribute("nivel", nivel.ToString());
				partida.SetAttribute("iq", iq.ToString());
				foreach(int foto in fotos){
					XmlElement f = doc.CreateElement("foto");
					f.InnerText = foto.ToString();
					partida.AppendChild(f);
				}
				doc.Save(Path.Combine(filePath, archivo));
				return true;
			}catch(System.Exception){
				return false;
			}
		}
		
		public static int ReadNivel(string filePath){
			XmlDocument doc = Leer(filePath);
			// Only a missing file gives 0; a file that will not load, or that lacks the attribute,
			// throws.
			return doc == null ? 0 : int.Parse(doc.DocumentElement.GetAttribute("nivel"));
		}
		
		public static int ReadIQ(string filePath){
			XmlDocument doc = Leer(filePath);
			return doc == null ? 0 : int.Parse(doc.DocumentElement.GetAttribute("iq"));
		}
		
		public static List<int> ReadFotos(string filePath){
			List<int> fotos = new List<int>();
			XmlDocument doc = Leer(filePath);
			if(doc != null){
				// Only direct foto children are read, in the order they were written.
				foreach(XmlNode f in doc.DocumentElement.SelectNodes("foto")){
					fotos.Add(int.Parse(f.InnerText));
				}
			}
			return fotos;
		}
		
		/// <summary>
		/// Each call loads the file anew.
		/// </summary>
		private static XmlDocument Leer(string filePath){
			string ruta = Path.Combine(filePath, archivo);
			if(!File.Exists(ruta)) return null;
			XmlDocument doc = new XmlDocument();
			doc.Load(ruta);
			return doc;
		}
	}
}
