/*
 * Builds a fixed dialog in code that collects a licence year and number plus contact details, with
 * label texts taken from a LicenserLocalization. The form stays open until the click handler sets
 * the Validated flag and a DialogResult of OK. Callers read the typed values through the read-only
 * properties after it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using fenvavik.utils.Licenser;

namespace fenvavik.utils.Activation {
	/// <summary>
	/// Pide el número de licencia (año y número) y los datos de contacto. Validate acepta solo un
	/// año de 2 cifras, un número de 4 y un nombre no vacío y cierra el diálogo; si no, avisa y sigue
	/// abierto.
	/// </summary>
	public class LicenserFormLab2 : Form {
		private Label labelText;
		private Label labelNombre;
		private Label labelTel;
		private Label labelEmail;
		private Label labelRequired;
		private TextBox year;
		private TextBox code;
		private TextBox empresa;
		private TextBox tel;
		private TextBox mail;
		private Button button1;
		private bool validated = false;
		private LicenserLocalization locales = new LicenserLocalization();

		public LicenserFormLab2(string titulo) {
			InitializeComponent();
			// Must follow InitializeComponent, because the setter writes into the labels and the
			// button, which are null before it runs.
			Locales = locales;
			Text = titulo;
		}

		public LicenserLocalization Locales {
			get { return locales; }
			set {
				locales = value;
				labelText.Text = locales.LocaleText;
				labelNombre.Text = locales.LocaleEnterpriseName;
				labelTel.Text = locales.LocaleTelephoneNumber;
				labelEmail.Text = locales.LocaleEmail;
				labelRequired.Text = locales.LocaleRequiredFields;
				button1.Text = locales.LocaleValidate;
			}
		}

		/// <summary>
		/// new hides the Validated event inherited from Control, so through this type the name
		/// reads the flag.
		/// </summary>
		public new bool Validated {
			get { return validated; }
		}
		public string Year {
			get { return year.Text; }
		}
		public string Code {
			get { return code.Text; }
		}
		public string Nombre {
			get { return empresa.Text; }
		}
		public string Tel {
			get { return tel.Text; }
		}
		public string Email {
			get { return mail.Text; }
		}

		private static TextBox Box(string name, int x, int y, int width, int maxLength) {
			TextBox box = new TextBox();
			box.Name = name;
			box.Location = new Point(x, y);
			box.Size = new Size(width, 20);
			box.MaxLength = maxLength;
			return box;
		}

		private static Label Etiqueta(int x, int y) {
			Label label = new Label();
			label.Location = new Point(x, y);
			label.Size = new Size(320, 16);
			return label;
		}

		/// <summary>
		/// Year and code get MaxLength 2 and 4, which stops longer input; shorter input is left to
		/// the click handler, so a one-digit year fails there. 32767 is the TextBox default limit.
		/// </summary>
		private void InitializeComponent() {
			labelText = Etiqueta(12, 12);
			year = Box("year", 12, 36, 40, 2);
			code = Box("code", 60, 36, 60, 4);
			labelNombre = Etiqueta(12, 68);
			empresa = Box("empresa", 12, 86, 320, 32767);
			labelTel = Etiqueta(12, 114);
			tel = Box("tel", 12, 132, 320, 32767);
			labelEmail = Etiqueta(12, 160);
			mail = Box("mail", 12, 178, 320, 32767);
			labelRequired = Etiqueta(12, 210);
			button1 = new Button();
			button1.Name = "button1";
			button1.Location = new Point(252, 232);
			button1.Size = new Size(80, 24);
			button1.Click += new EventHandler(button1_Click);
			Controls.AddRange(new Control[] { labelText, year, code, labelNombre, empresa, labelTel, tel, labelEmail, mail, labelRequired, button1 });
			ClientSize = new Size(344, 268);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "LicenserFormLab2";
		}

		private void button1_Click(object sender, EventArgs e) {
			uint numero;
			// numero only receives the parsed value; just the success of each TryParse matters, so
			// "ab" as the year fails.
			validated = year.Text.Length == 2 && code.Text.Length == 4 && uint.TryParse(year.Text, out numero) && uint.TryParse(code.Text, out numero);
			if (!validated)
				MessageBox.Show(locales.LocaleError);
			else if (empresa.Text == string.Empty) {
				validated = false;
				MessageBox.Show(locales.LocaleError2);
			}
			if (validated)
				DialogResult = DialogResult.OK;
		}
	}
}
