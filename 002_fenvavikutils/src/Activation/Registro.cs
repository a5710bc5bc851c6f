using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using fenvavik.utils.IOF;

namespace fenvavik.utils.Activation {
	/// <summary>
	/// Guarda la licencia en la carpeta de la aplicación (licencia.xml) y calcula la autorización:
	/// el periodo de evaluación cuenta DIAS_EVALUACION días desde la fecha de la licencia. Ni el
	/// certificado ni la contraclave se aceptan nunca aquí: no hay regla con la que validarlos.
	/// </summary>
	public sealed class Registro {
		public const int DIAS_EVALUACION = 30;
		private const string FICHERO = "licencia.xml";

		private Registro() {
		}

		private static string Ruta(string carpeta) {
			return Path.Combine(carpeta, FICHERO);
		}

		public static bool ExisteLicencia(string carpeta) {
			return File.Exists(Ruta(carpeta));
		}

		public static Licencia RecuperarLicencia(string carpeta) {
			return (Licencia)new ObjectXMLSerializer().Load(new Licencia(), Ruta(carpeta));
		}

		public static void AlmacenarLicencia(string carpeta, Licencia licencia) {
			Directory.CreateDirectory(carpeta);
			new ObjectXMLSerializer().Save(licencia, Ruta(carpeta));
		}

		/// <summary>
		/// Compone la licencia de esta instalación: la matrícula sale de la clave de la aplicación
		/// y del nombre de la máquina; la fecha es la de la licencia ya guardada, si la hay, para
		/// que el periodo de evaluación no vuelva a empezar.
		/// </summary>
		public static Licencia ComponerLicencia(string claveAplicacion, string clave, bool almacenar, string carpeta) {
			DateTime fecha = ExisteLicencia(carpeta) ? RecuperarLicencia(carpeta).Fecha : DateTime.Today;
			byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(claveAplicacion + "|" + Environment.MachineName));
			StringBuilder matricula = new StringBuilder();
			for (int i = 0; i < 8; i++) {
				if (i > 0 && i % 2 == 0)
					matricula.Append('-');
				matricula.Append(hash[i].ToString("X2"));
			}
			Licencia licencia = new Licencia(matricula.ToString(), clave, fecha);
			if (almacenar)
				AlmacenarLicencia(carpeta, licencia);
			return licencia;
		}

		public static bool EsCertificadoValido(Licencia licencia) {
			return false;
		}

		public static bool ComprobarLicencia(Licencia licencia) {
			return false;
		}

		/// <summary>
		/// Autorización temporal con los días de evaluación que quedan desde la fecha de la licencia.
		/// </summary>
		public static Autorizacion ObtenerAutorizacion(Licencia licencia) {
			int usados = (int)(DateTime.Today - licencia.Fecha.Date).TotalDays;
			int restantes = Math.Max(0, Math.Min(DIAS_EVALUACION, DIAS_EVALUACION - usados));
			return new Autorizacion(restantes > 0, licencia, true, DIAS_EVALUACION, restantes);
		}

		/// <summary>
		/// Con forzarContraClave no queda periodo de evaluación: hace falta la contraclave.
		/// </summary>
		public static Autorizacion ObtenerAutorizacion(Licencia licencia, bool forzarContraClave) {
			if (!forzarContraClave)
				return ObtenerAutorizacion(licencia);
			return new Autorizacion(false, licencia, true, DIAS_EVALUACION, 0);
		}
	}
}
