/*
 * Shows a fixed licence-activation dialog that reports an installation's evaluation status and
 * accepts a five-part counterkey. A caller constructs it with the application folder, key and
 * paths, then calls ObtenerAutorizacion. That call loads or composes the stored Licencia through
 * Registro, fills the installation key, the days-left label and the progress bar, and returns an
 * Autorizacion. Pressing Activar checks the licence-number format and may first re-request a
 * licence through one of two licenser dialogs. It then joins the counterkey boxes and stores the
 * licence through EstablecerLicencia. Activado tells the caller, after the form closes, whether
 * activation succeeded.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Security.Cryptography;

using System.Management;
using fenvavik.utils.Licenser;

namespace fenvavik.utils.Activation {
	/// <summary>
	/// Summary description for Activation.
	/// </summary>
	public class Activation : System.Windows.Forms.Form {
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox nSerie;
		private System.Windows.Forms.TextBox activa1;
		private System.Windows.Forms.TextBox activa2;
		private System.Windows.Forms.TextBox activa3;
		private System.Windows.Forms.TextBox activa4;
		private System.Windows.Forms.TextBox activa5;
		public System.Windows.Forms.ProgressBar progressEvaluacion;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button Activar;
		private System.Windows.Forms.Button Continuar;
		private System.ComponentModel.Container components = null;

		private string carpetaAplicacion;
		/// <summary>
		/// Set true only by a successful Activar click; the constructor and Continuar leave it
		/// false.
		/// </summary>
		private bool activado;
		/// <summary>
		/// Assigning this field directly changes no captions; use the Locales setter or Traducir
		/// for that.
		/// </summary>
		public ActivationLocalization locales = new ActivationLocalization();
		public LicenserLocalization licenseLocale = new LicenserLocalization();
		/// <summary>
		/// The setter applies every caption at once and, unlike Traducir, does not check the value
		/// for null.
		/// </summary>
		public ActivationLocalization Locales {
			get { return locales; }
			set {
				locales = value;
				Text = locales.LocaleActivationTitle;
				label2.Text = locales.LocaleRollo1;
				label3.Text = locales.LocaleRollo2;
				label1.Text = locales.LocaleLicenseNumber;
				label4.Text = locales.LocaleInstallationKey;
				label5.Text = locales.LocaleInstallationCounterKey;
				button1.Text = locales.LocaleBorrar;
				Continuar.Text = locales.LocaleContinueEvaluation;
				Activar.Text = locales.LocaleActivate;
			}
		}
		/// <summary>
		/// Re-applies captions from the current locales and does nothing when it is null, for
		/// example after fields of the same object were edited.
		/// </summary>
		public void Traducir() {
			if (locales != null) {
				Text = locales.LocaleActivationTitle;
				label2.Text = locales.LocaleRollo1;
				label3.Text = locales.LocaleRollo2;
				label1.Text = locales.LocaleLicenseNumber;
				label4.Text = locales.LocaleInstallationKey;
				label5.Text = locales.LocaleInstallationCounterKey;
				button1.Text = locales.LocaleBorrar;
				Continuar.Text = locales.LocaleContinueEvaluation;
				Activar.Text = locales.LocaleActivate;
			}
		}
		/// <summary>
		/// Only stored here; RepedirLicencia hands it to LicenserForm, while RepedirLicencia2
		/// builds its own default LicenserLocalization.
		/// </summary>
		public LicenserLocalization LicenseLocale {
			get { return licenseLocale; }
			set { licenseLocale = value; }
		}
		private System.Windows.Forms.Label labelAplicacion;
		private System.Windows.Forms.Label labelTiempo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox licencia;

		/// <summary>
		/// ObtenerAutorizacion and EstablecerLicencia throw ArgumentNullException when this is
		/// null; it is passed to ComponerLicencia whenever a new licence is composed.
		/// </summary>
		private string claveAplicacion;

		public string NSerie {
			set { nSerie.Text = value; }
		}

		private string code;
		private string version;
		private string pathToLicense;
		private string appName;
		/// <summary>
		/// Filled only by RepedirLicencia2 from the lab licenser dialog, for the caller to read
		/// afterwards.
		/// </summary>
		public string Year;
		public string Number;
		public string Nombre;
		public string Tel;
		public string Email;
		/// <summary>
		/// Chooses the re-request dialog in Activar_Click: true uses RepedirLicencia2 with
		/// NombreLabCatalog, false uses RepedirLicencia.
		/// </summary>
		private bool RepedirLicenciaType;
		public string NombreLabCatalog;
		/// <summary>
		/// InitializeComponent must run first because labelAplicacion is written afterwards; nombre
		/// only sets that label, whose text RepedirLicencia later passes to LicenserForm.
		/// </summary>
		public Activation(string carpeta, string nombre, string clave, string code, string version, string pathToLicense, string appName, bool RepedirNormalOLabCatalog) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			carpetaAplicacion = carpeta;
			activado = false;
			claveAplicacion = clave;
			this.code = code;
			this.version = version;
			this.pathToLicense = pathToLicense;
			this.appName = appName;
			labelAplicacion.Text = nombre;
			RepedirLicenciaType = RepedirNormalOLabCatalog;
		}

		public bool Activado {
			get { return activado; }
		}

		public string Licencia {
			set { licencia.Text = value; }
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The Spanish captions and sample values set here remain until Locales or Traducir and
		/// ObtenerAutorizacion replace them; activa1 to activa4 accept 3 characters and activa5
		/// accepts 2.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Activation));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.labelAplicacion = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.nSerie = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.activa1 = new System.Windows.Forms.TextBox();
			this.activa2 = new System.Windows.Forms.TextBox();
			this.activa3 = new System.Windows.Forms.TextBox();
			this.activa4 = new System.Windows.Forms.TextBox();
			this.activa5 = new System.Windows.Forms.TextBox();
			this.labelTiempo = new System.Windows.Forms.Label();
			this.progressEvaluacion = new System.Windows.Forms.ProgressBar();
			this.button1 = new System.Windows.Forms.Button();
			this.Activar = new System.Windows.Forms.Button();
			this.Continuar = new System.Windows.Forms.Button();
			this.licencia = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 18);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// labelAplicacion
			// 
			this.labelAplicacion.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.labelAplicacion.Location = new System.Drawing.Point(48, 16);
			this.labelAplicacion.Name = "labelAplicacion";
			this.labelAplicacion.Size = new System.Drawing.Size(328, 24);
			this.labelAplicacion.TabIndex = 1;
			this.labelAplicacion.Text = "Order Lab Manager 2.0";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(360, 32);
			this.label2.TabIndex = 2;
			this.label2.Text = "Esta aplicación requiere una clave de activación válida, que debe ser provista po" +
				"r Fenvavik Lab SL. ";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(360, 48);
			this.label3.TabIndex = 3;
			this.label3.Text = "La aplicación funcionará durante un período de evaluación. Al final del período d" +
				"ejará de funcionar si no se introduce la clave de activación correspondiente. ";
			// 
			// nSerie
			// 
			this.nSerie.Enabled = false;
			this.nSerie.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.nSerie.Location = new System.Drawing.Point(13, 220);
			this.nSerie.Name = "nSerie";
			this.nSerie.Size = new System.Drawing.Size(363, 22);
			this.nSerie.TabIndex = 4;
			this.nSerie.Text = "234-345-434-32332-3323-3223";
			this.nSerie.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(13, 200);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(360, 15);
			this.label4.TabIndex = 5;
			this.label4.Text = "Clave de instalación";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(13, 256);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(360, 15);
			this.label5.TabIndex = 6;
			this.label5.Text = "Contraclave de instalación";
			// 
			// activa1
			// 
			this.activa1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.activa1.Location = new System.Drawing.Point(13, 276);
			this.activa1.MaxLength = 3;
			this.activa1.Name = "activa1";
			this.activa1.Size = new System.Drawing.Size(41, 22);
			this.activa1.TabIndex = 7;
			this.activa1.Text = "";
			this.activa1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// activa2
			// 
			this.activa2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.activa2.Location = new System.Drawing.Point(71, 276);
			this.activa2.MaxLength = 3;
			this.activa2.Name = "activa2";
			this.activa2.Size = new System.Drawing.Size(41, 22);
			this.activa2.TabIndex = 8;
			this.activa2.Text = "";
			this.activa2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// activa3
			// 
			this.activa3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.activa3.Location = new System.Drawing.Point(129, 276);
			this.activa3.MaxLength = 3;
			this.activa3.Name = "activa3";
			this.activa3.Size = new System.Drawing.Size(41, 22);
			this.activa3.TabIndex = 9;
			this.activa3.Text = "";
			this.activa3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// activa4
			// 
			this.activa4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.activa4.Location = new System.Drawing.Point(187, 276);
			this.activa4.MaxLength = 3;
			this.activa4.Name = "activa4";
			this.activa4.Size = new System.Drawing.Size(41, 22);
			this.activa4.TabIndex = 10;
			this.activa4.Text = "";
			this.activa4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// activa5
			// 
			this.activa5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.activa5.Location = new System.Drawing.Point(245, 276);
			this.activa5.MaxLength = 2;
			this.activa5.Name = "activa5";
			this.activa5.Size = new System.Drawing.Size(29, 22);
			this.activa5.TabIndex = 11;
			this.activa5.Text = "";
			this.activa5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// labelTiempo
			// 
			this.labelTiempo.Location = new System.Drawing.Point(15, 316);
			this.labelTiempo.Name = "labelTiempo";
			this.labelTiempo.Size = new System.Drawing.Size(360, 15);
			this.labelTiempo.TabIndex = 12;
			this.labelTiempo.Text = "Periodo de Evaluación : 23 días restantes";
			// 
			// progressEvaluacion
			// 
			this.progressEvaluacion.Location = new System.Drawing.Point(13, 344);
			this.progressEvaluacion.Name = "progressEvaluacion";
			this.progressEvaluacion.Size = new System.Drawing.Size(362, 13);
			this.progressEvaluacion.TabIndex = 13;
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(285, 276);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(92, 22);
			this.button1.TabIndex = 14;
			this.button1.Text = "Borrar";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Activar
			// 
			this.Activar.Location = new System.Drawing.Point(228, 384);
			this.Activar.Name = "Activar";
			this.Activar.Size = new System.Drawing.Size(148, 24);
			this.Activar.TabIndex = 15;
			this.Activar.Text = "Activar";
			this.Activar.Click += new System.EventHandler(this.Activar_Click);
			// 
			// Continuar
			// 
			this.Continuar.Location = new System.Drawing.Point(12, 384);
			this.Continuar.Name = "Continuar";
			this.Continuar.Size = new System.Drawing.Size(148, 24);
			this.Continuar.TabIndex = 16;
			this.Continuar.Text = "Continuar la Evaluacion";
			this.Continuar.Click += new System.EventHandler(this.Continuar_Click);
			// 
			// licencia
			// 
			this.licencia.Enabled = false;
			this.licencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.licencia.Location = new System.Drawing.Point(14, 164);
			this.licencia.Name = "licencia";
			this.licencia.Size = new System.Drawing.Size(363, 22);
			this.licencia.TabIndex = 17;
			this.licencia.Text = "";
			this.licencia.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(14, 144);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(360, 15);
			this.label1.TabIndex = 18;
			this.label1.Text = "Número de licencia";
			// 
			// Activation
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(390, 416);
			this.Controls.Add(this.licencia);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Continuar);
			this.Controls.Add(this.Activar);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.progressEvaluacion);
			this.Controls.Add(this.labelTiempo);
			this.Controls.Add(this.activa5);
			this.Controls.Add(this.activa4);
			this.Controls.Add(this.activa3);
			this.Controls.Add(this.activa2);
			this.Controls.Add(this.activa1);
			this.Controls.Add(this.nSerie);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.labelAplicacion);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Activation";
			this.Text = "ACTIVACIÓN DE LICENCIA";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		public Autorizacion ObtenerAutorizacion() {
			// Obtenemos la licencia
			if (claveAplicacion == null) {
				throw new ArgumentNullException("claveAplicacion");
			}

			Licencia licencia = null;
			bool certificado;
			// A fresh licence is composed, with an empty second argument, both when none exists
			// for the folder and when the stored one fails EsCertificadoValido.
			if (! Registro.ExisteLicencia(carpetaAplicacion)) {
				licencia = Registro.ComponerLicencia(claveAplicacion, String.Empty, true, carpetaAplicacion);
			}
			else {
				licencia = Registro.RecuperarLicencia(carpetaAplicacion);
				certificado = Registro.EsCertificadoValido(licencia);
				if (! certificado) {
					licencia = Registro.ComponerLicencia(claveAplicacion, String.Empty, true, carpetaAplicacion);
				}
			}

			
			Autorizacion autorizacion = Registro.ObtenerAutorizacion(licencia);

			
			// Escribe en el cuadro de texto la matr¡cula de la licencia.
			nSerie.Text = licencia.Matricula;
				// DiasRestantes fills the {0} of LocaleEvaluationPeriod, so 23 gives "Evaluation
				// period : 23 days left"; the bar spans 0 to DiasMaximo with its fill at
				// DiasRestantes.
				labelTiempo.Text = string.Format(locales.LocaleEvaluationPeriod, autorizacion.DiasRestantes);
				progressEvaluacion.Minimum = 0;
				progressEvaluacion.Maximum = autorizacion.DiasMaximo;
				progressEvaluacion.Value = autorizacion.DiasRestantes;


			// With zero days left Continuar is disabled, so the evaluation cannot be continued
			// from this dialog.
			if (autorizacion.DiasRestantes == 0) {
				Continuar.Enabled = false;
			}

			Invalidate();
			return autorizacion;
		}

		/// <summary>
		/// Same flow as the parameterless overload, except that a true forcedContraClave calls the
		/// two-argument Registro.ObtenerAutorizacion; false behaves exactly like
		/// ObtenerAutorizacion().
		/// </summary>
		public Autorizacion ObtenerAutorizacion(bool forcedContraClave) {
			// Obtenemos la licencia
			if (claveAplicacion == null) {
				throw new ArgumentNullException("claveAplicacion");
			}

			Licencia licencia = null;
			bool certificado;
			if (! Registro.ExisteLicencia(carpetaAplicacion)) {
				licencia = Registro.ComponerLicencia(claveAplicacion, String.Empty, true, carpetaAplicacion);
			}
			else {
				licencia = Registro.RecuperarLicencia(carpetaAplicacion);
				certificado = Registro.EsCertificadoValido(licencia);
				if (! certificado) {
					licencia = Registro.ComponerLicencia(claveAplicacion, String.Empty, true, carpetaAplicacion);
				}
			}

			
			Autorizacion autorizacion = null;
			if (forcedContraClave) {
				autorizacion = Registro.ObtenerAutorizacion(licencia, forcedContraClave);
			}
			else {
				autorizacion = Registro.ObtenerAutorizacion(licencia);
			}			
			// Escribe en el cuadro de texto la matr¡cula de la licencia.
			nSerie.Text = licencia.Matricula;
			labelTiempo.Text = string.Format(locales.LocaleEvaluationPeriod, autorizacion.DiasRestantes);
			progressEvaluacion.Minimum = 0;
			progressEvaluacion.Maximum = autorizacion.DiasMaximo;
			progressEvaluacion.Value = autorizacion.DiasRestantes;


			if (autorizacion.DiasRestantes == 0) {
				Continuar.Enabled = false;
			}

			Invalidate();
			return autorizacion;
		}

		public bool EstablecerLicencia(string claveLicencia) {
			if (claveAplicacion == null) {
				throw new ArgumentNullException("claveAplicacion");
			}
			if (claveLicencia == null) {
				throw new ArgumentNullException("claveLicencia");
			}

			// The stored licence gets the counterkey as its Clave, and AlmacenarLicencia is called
			// only when ComprobarLicencia accepts it.
			Licencia licencia = Registro.RecuperarLicencia(carpetaAplicacion);
			licencia.Clave = claveLicencia;

			bool valida = Registro.ComprobarLicencia(licencia);
			if (! valida) {
				return false;
			}
			else {
				Registro.AlmacenarLicencia(carpetaAplicacion, licencia);
				return valida;
			}
		}

		private void button1_Click(object sender, System.EventArgs e) {
			BorraNSerie();
		}

		private void Activar_Click(object sender, System.EventArgs e) {
			
			string licencialoca = licencia.Text;
			// The licence number must split on '-' into exactly five parts, or
			// LocaleActivationLicenseError is shown. For example "XX-07-99-99-9999" has five parts
			// whose last three match 99, 99, 9999, so a new licence is requested first, and
			// cancelling that request aborts activation.
			string[] d = licencialoca.Split('-');
			

				if (d.Length == 5)
				{
					if (d[2].Equals("99") && d[3].Equals("99") && d[4].Equals("9999")){
						//pedimos licencia
						if (RepedirLicenciaType)
						{
							if (!RepedirLicencia2(NombreLabCatalog)) return;
						}
						else
						{ 
							if (!RepedirLicencia()) return;
						}

					}

					// The trimmed boxes are joined with '-', so "123","456","789","012","34"
					// becomes "123-456-789-012-34". A rejection clears the boxes for retyping, and
					// success sets activado before Close so the caller sees it.
					string pass = activa1.Text.Trim() + "-" + activa2.Text.Trim() + "-" + activa3.Text.Trim() + "-" + activa4.Text.Trim() + "-" + activa5.Text.Trim();
					bool ok = EstablecerLicencia(pass);
					if (!ok) {
						MessageBox.Show(locales.LocaleActivationError);
						BorraNSerie();
					} else {
						activado = true;
						MessageBox.Show(locales.LocaleActivationOk);
						this.Close();
					}
				}
				else
				{
				 	MessageBox.Show(locales.LocaleActivationLicenseError);
				}
		}

		/// <summary>
		/// Repeats the LicenserForm dialog until it returns a validated licence whose parts 3 to 5
		/// are not 99-99-9999. It then writes a LicenseEntity with client, email and telephone to
		/// pathToLicense via generateLicenseFile. A cancelled dialog or an unvalidated entry shows
		/// a message and returns false.
		/// </summary>
		private bool RepedirLicencia() {
			LicenserForm lic =  new LicenserForm(labelAplicacion.Text, code, version);
			lic.Locale = licenseLocale;
			lic.StartPosition = FormStartPosition.CenterParent;

			bool repeat = false;
			do {
				if (lic.ShowDialog()==DialogResult.OK) {
					if (lic.Validated) {
						LicenseEntity entity = new LicenseEntity();
						entity.name = appName;
						entity.version = version;
						entity.license = lic.License;
						
						string licencialoca = lic.License;
						string[] d = licencialoca.Split('-');
						if (d[2].Equals("99") && d[3].Equals("99") && d[4].Equals("9999")){
							MessageBox.Show(locales.LocaleActivationError2);
							repeat = true;
						}
						else
						{
							repeat = false;
							entity.client = lic.Nombre;
							entity.email = lic.Email;
							entity.tel = lic.Tel;
							Licenser.Licenser.generateLicenseFile(entity, pathToLicense);
						}
					} else {
						MessageBox.Show(locales.LocaleActivationError3);
						return false;
					}
				} else
				{
					MessageBox.Show(locales.LocaleActivationError4);
					return false;
				}
			} while(repeat);
			return true;
		}

		/// <summary>
		/// Same loop with LicenserFormLab2, repeating while Year is "99" and Code is "9999".
		/// Entered values are copied into the public Year, Number, Nombre, Tel and Email fields
		/// before that check, and no licence file is written here.
		/// </summary>
		private bool RepedirLicencia2(string Nombre) {
			LicenserFormLab2 lic =  new LicenserFormLab2("License of " + Nombre);
			lic.Locales = new LicenserLocalization();
			lic.StartPosition = FormStartPosition.CenterParent;
			lic.TopMost = true;
			lic.BringToFront();
			bool repeat = true;
			do {
				if (lic.ShowDialog()==DialogResult.OK) {
					if (lic.Validated) {
						Year = lic.Year;
						Number = lic.Code;
						this.Nombre = lic.Nombre;
						Tel = lic.Tel;
						Email = lic.Email;
						if (Year.Equals("99") && Number.Equals("9999")){
							repeat = true;
							MessageBox.Show(locales.LocaleActivationError2);
						}
						else
						{
							repeat = false;
						}
					} else {
						MessageBox.Show(locales.LocaleActivationError3);
						return false;
					}
				} else
				{
					MessageBox.Show(locales.LocaleActivationError4);
					return false;
				}
			} while(repeat);
			return true;
		}

		/// <summary>
		/// Clears only the counterkey boxes; the licence number and installation key stay as they
		/// are.
		/// </summary>
		private void BorraNSerie() {
			activa5.Text = activa4.Text = activa3.Text = activa2.Text = activa1.Text = "";
		}

		/// <summary>
		/// Leaving without activation resets activado to false for the caller.
		/// </summary>
		private void Continuar_Click(object sender, System.EventArgs e) {
			activado = false;
			Close();
		}
	}
}
