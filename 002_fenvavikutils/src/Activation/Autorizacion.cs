/*
 * Carries the outcome of an authorization check as a serializable record: the Licencia, whether it
 * is vigente and temporal, and the maximum and remaining days. Each property is written to XML
 * under the element name set on it.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace fenvavik.utils.Activation {
	/// <summary>
	/// Autorización.
	/// </summary>
	[Serializable]
	public sealed class Autorizacion {
		/// <summary>
		/// XmlSerializer needs this parameterless constructor, and it starts with an empty Licencia
		/// so the property is never null.
		/// </summary>
		public Autorizacion() {
			licencia = new Licencia();
		}
		/// <summary>
		/// Rejects a null licence, the same rule as the Licencia setter; the day counts are stored
		/// without any range check.
		/// </summary>
		public Autorizacion(bool vigente, Licencia licencia, bool temporal, int diasMaximo, int diasRestantes) {
			if (licencia == null) {
				throw new ArgumentNullException("licencia");
			}
			this.temporal = temporal;
			this.vigente = vigente;
			this.licencia = licencia;
			this.diasMaximo = diasMaximo;
			this.diasRestantes = diasRestantes;
		}

		/// <summary>
		/// Activation uses these as its progress bar's Maximum and Value and disables continuing
		/// when diasRestantes is 0.
		/// </summary>
		private int diasMaximo;
		private int diasRestantes;

		private Licencia licencia;
		private bool vigente;
		private bool temporal;

		[XmlElement(ElementName = "LICENCIA")]
		public Licencia Licencia {
			get {return licencia;}
			set {
				if (value == null) {
					throw new ArgumentNullException("Licencia");
				}
				licencia = value;
			}
		}
		[XmlElement(ElementName = "TEMPORAL")]
		public bool Temporal {
			get {return temporal;}
			set {temporal = value;}
		}
		[XmlElement(ElementName = "VIGENTE")]
		public bool Vigente {
			get {return vigente;}
			set {vigente = value;}
		}
		[XmlElement(ElementName = "MAXIMO")]
		public int DiasMaximo {
			get {return diasMaximo;}
			set {diasMaximo = value;}
		}
		[XmlElement(ElementName = "RESTANTE")]
		public int DiasRestantes {
			get {return diasRestantes;}
			set {diasRestantes = value;}
		}
	}
}
