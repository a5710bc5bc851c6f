using System;
using System.Xml.Serialization;

namespace fenvavik.utils.Activation {
	/// <summary>
	/// Licencia de una instalación: la matrícula (clave de instalación que se muestra al usuario),
	/// la contraclave que la activa y la fecha de instalación, de la que cuenta el periodo de
	/// evaluación.
	/// </summary>
	[Serializable]
	public class Licencia {
		private string matricula = String.Empty;
		private string clave = String.Empty;
		private DateTime fecha = DateTime.Today;

		public Licencia() {
		}

		public Licencia(string matricula, string clave, DateTime fecha) {
			this.matricula = matricula;
			this.clave = clave;
			this.fecha = fecha;
		}

		[XmlElement(ElementName = "MATRICULA")]
		public string Matricula {
			get {return matricula;}
			set {matricula = value;}
		}
		[XmlElement(ElementName = "CLAVE")]
		public string Clave {
			get {return clave;}
			set {clave = value;}
		}
		[XmlElement(ElementName = "FECHA")]
		public DateTime Fecha {
			get {return fecha;}
			set {fecha = value;}
		}
	}
}
