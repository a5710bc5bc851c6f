/*
 * Modal dialog that collects a company name, an optional phone and email, and a license number
 * typed into five digit boxes. The caller builds it with the application's display name, product
 * number and short version, then shows it. After it closes, the caller reads Validated, License,
 * Nombre, Tel and Email. The button checks the digit boxes and the name, and only a full pass sets
 * Validated and closes the dialog with OK; any failure shows a locale error text and keeps the
 * dialog open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace fenvavik.utils.Licenser
{
	public class LicenserForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox product;
		private System.Windows.Forms.Button button1;

		private System.ComponentModel.Container components = null;
		private string appNumber;
		private string shortVersion;
		private System.Windows.Forms.TextBox version;
		private System.Windows.Forms.TextBox year;
		private System.Windows.Forms.TextBox distributor;
		private System.Windows.Forms.TextBox num;
		private System.Windows.Forms.TextBox Empresa;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox mail;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label labelAplicacion;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Set only by button1_Click, and stays false until a full validation pass.
		/// </summary>
		bool validated = false;
        LicenserLocalization locale = new LicenserLocalization();

		public LicenserLocalization Locale
		{
		    get
		        {
                    return locale;
		        }
		    // Pushes the texts into the controls at once, so it must be assigned after
		    // construction. LocaleError and LocaleError2 are not pushed here; they are read from
		    // locale each time validation fails.
		    set
		        {
                    locale = value;
                    
                    this.Text = locale.LocaleLicenseTitle;

		            label3.Text     = locale.LocaleEnterpriseName;
			        label4.Text     = locale.LocaleTelephoneNumber;
			        label5.Text     = locale.LocaleEmail;

			        label1.Text     = locale.LocaleText;           
	                label2.Text     = locale.LocaleText2;
	                linkLabel1.Text = locale.LocaleUrl;

			        label6.Text     = locale.LocaleRequiredFields;
			        button1.Text    = locale.LocaleValidate;
		        }
		}

	public bool Validated
	{
	get
	{
	return validated;
	}
	}
	public string License
	{
	get
	{
	// Joins the five boxes with dashes. For example, product 123, version 045, year 07,
	// distributor 01 and num 0042 give 123-045-07-01-0042, and empty boxes still produce their
	// dashes.
	return product.Text + "-" + version.Text+ "-" +year.Text+ "-" +distributor.Text+ "-" +num.Text;
	}
	}

	public string Nombre
	{
	get
	{
	return Empresa.Text;
	}
	}

	public string Tel
	{
	get
	{
	// An empty box yields two spaces, never an empty string.
	if(tel.Text == string.Empty)
	{
	return "  ";
	}
	else
	{
	return tel.Text;
	}
	}
	}

	public string Email
	{
	get
	{
	if(mail.Text == string.Empty)
	{
	return "  ";
	}
	else
	{
	return mail.Text;
	}
	}
	}

	/// <summary>
	/// appNumber and shortVersion are compared as exact strings with the product and version boxes,
	/// so they can only match if they are three characters long and include any leading zeros.
	/// </summary>
	public LicenserForm(string nombre, string appNumber, string shortVersion)
	{
	//
	// Required for Windows Form Designer support
	//
	InitializeComponent();
	this.appNumber = appNumber;
	this.shortVersion = shortVersion;
	this.labelAplicacion.Text = nombre;
	}

	protected override void Dispose( bool disposing )
	{
	if( disposing )
	{
	if (components != null) 
	{
	components.Dispose();
	}
	}
	base.Dispose( disposing );
	}



	private void InitializeComponent()
	{
        ResourceManager resources = new System.Resources.ResourceManager(typeof(fenvavik.utils.Licenser.LicenserForm));

	this.label1 = new System.Windows.Forms.Label();
	this.label2 = new System.Windows.Forms.Label();
	this.product = new System.Windows.Forms.TextBox();
	this.version = new System.Windows.Forms.TextBox();
	this.year = new System.Windows.Forms.TextBox();
	this.distributor = new System.Windows.Forms.TextBox();
	this.num = new System.Windows.Forms.TextBox();
	this.button1 = new System.Windows.Forms.Button();
	this.Empresa = new System.Windows.Forms.TextBox();
	this.label3 = new System.Windows.Forms.Label();
	this.label4 = new System.Windows.Forms.Label();
	this.tel = new System.Windows.Forms.TextBox();
	this.label5 = new System.Windows.Forms.Label();
	this.mail = new System.Windows.Forms.TextBox();
	this.label6 = new System.Windows.Forms.Label();
	this.label7 = new System.Windows.Forms.Label();
	this.label8 = new System.Windows.Forms.Label();
	this.label9 = new System.Windows.Forms.Label();
	this.label10 = new System.Windows.Forms.Label();
	this.linkLabel1 = new System.Windows.Forms.LinkLabel();
	this.labelAplicacion = new System.Windows.Forms.Label();
	this.pictureBox1 = new System.Windows.Forms.PictureBox();
	this.SuspendLayout();
	// 
	// label1
	// 
	this.label1.Location = new System.Drawing.Point(16, 172);
	this.label1.Name = "label1";
	this.label1.Size = new System.Drawing.Size(402, 16);
	this.label1.TabIndex = 0;
	this.label1.Text = "Enter the license number provided with the software.";
	// 
	// label2
	// 
	this.label2.Location = new System.Drawing.Point(16, 189);
	this.label2.Name = "label2";
	this.label2.Size = new System.Drawing.Size(207, 16);
	this.label2.TabIndex = 1;
	this.label2.Text = "If you dont find it please contact Fenvavik.";
	// 
	// product
	// 
	this.product.Location = new System.Drawing.Point(16, 232);
	this.product.MaxLength = 3;
	this.product.Name = "product";
	this.product.Size = new System.Drawing.Size(40, 20);
	this.product.TabIndex = 2;
	this.product.Text = "";
	this.product.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
	// 
	// version
	// 
	this.version.Location = new System.Drawing.Point(104, 232);
	this.version.MaxLength = 3;
	this.version.Name = "version";
	this.version.Size = new System.Drawing.Size(40, 20);
	this.version.TabIndex = 3;
	this.version.Text = "";
	this.version.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
	// 
	// year
	// 
	this.year.Location = new System.Drawing.Point(192, 232);
	this.year.MaxLength = 2;
	this.year.Name = "year";
	this.year.Size = new System.Drawing.Size(40, 20);
	this.year.TabIndex = 4;
	this.year.Text = "";
	this.year.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
	// 
	// distributor
	// 
	this.distributor.Location = new System.Drawing.Point(280, 232);
	this.distributor.MaxLength = 2;
	this.distributor.Name = "distributor";
	this.distributor.Size = new System.Drawing.Size(40, 20);
	this.distributor.TabIndex = 5;
	this.distributor.Text = "";
	this.distributor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
	// 
	// num
	// 
	this.num.Location = new System.Drawing.Point(368, 232);
	this.num.MaxLength = 4;
	this.num.Name = "num";
	this.num.Size = new System.Drawing.Size(56, 20);
	this.num.TabIndex = 6;
	this.num.Text = "";
	this.num.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
	// 
	// button1
	// 
	this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	this.button1.Location = new System.Drawing.Point(336, 260);
	this.button1.Name = "button1";
	this.button1.Size = new System.Drawing.Size(88, 24);
	this.button1.TabIndex = 8;
	this.button1.Text = "Validate";
	this.button1.Click += new System.EventHandler(this.button1_Click);
	// 
	// Empresa
	// 
	this.Empresa.Location = new System.Drawing.Point(144, 58);
	this.Empresa.Name = "Empresa";
	this.Empresa.Size = new System.Drawing.Size(280, 20);
	this.Empresa.TabIndex = 9;
	this.Empresa.Text = "";
	// 
	// label3
	// 
	this.label3.Location = new System.Drawing.Point(24, 60);
	this.label3.Name = "label3";
	this.label3.Size = new System.Drawing.Size(112, 16);
	this.label3.TabIndex = 10;
	this.label3.Text = "Name (*)";
	// 
	// label4
	// 
	this.label4.Location = new System.Drawing.Point(24, 94);
	this.label4.Name = "label4";
	this.label4.Size = new System.Drawing.Size(96, 16);
	this.label4.TabIndex = 12;
	this.label4.Text = "Phone";
	// 
	// tel
	// 
	this.tel.Location = new System.Drawing.Point(144, 92);
	this.tel.Name = "tel";
	this.tel.Size = new System.Drawing.Size(152, 20);
	this.tel.TabIndex = 11;
	this.tel.Text = "";
	// 
	// label5
	// 
	this.label5.Location = new System.Drawing.Point(24, 126);
	this.label5.Name = "label5";
	this.label5.Size = new System.Drawing.Size(96, 16);
	this.label5.TabIndex = 14;
	this.label5.Text = "Email";
	// 
	// mail
	// 
	this.mail.Location = new System.Drawing.Point(144, 124);
	this.mail.Name = "mail";
	this.mail.Size = new System.Drawing.Size(152, 20);
	this.mail.TabIndex = 13;
	this.mail.Text = "";
	// 
	// label6
	// 
	this.label6.Location = new System.Drawing.Point(16, 268);
	this.label6.Name = "label6";
	this.label6.Size = new System.Drawing.Size(208, 16);
	this.label6.TabIndex = 15;
	this.label6.Text = "(*) Required fields";
	// 
	// label7
	// 
	this.label7.Location = new System.Drawing.Point(75, 231);
	this.label7.Name = "label7";
	this.label7.Size = new System.Drawing.Size(8, 16);
	this.label7.TabIndex = 16;
	this.label7.Text = "_";
	// 
	// label8
	// 
	this.label8.Location = new System.Drawing.Point(163, 231);
	this.label8.Name = "label8";
	this.label8.Size = new System.Drawing.Size(8, 16);
	this.label8.TabIndex = 17;
	this.label8.Text = "_";
	// 
	// label9
	// 
	this.label9.Location = new System.Drawing.Point(251, 231);
	this.label9.Name = "label9";
	this.label9.Size = new System.Drawing.Size(8, 16);
	this.label9.TabIndex = 18;
	this.label9.Text = "_";
	// 
	// label10
	// 
	this.label10.Location = new System.Drawing.Point(339, 231);
	this.label10.Name = "label10";
	this.label10.Size = new System.Drawing.Size(8, 16);
	this.label10.TabIndex = 19;
	this.label10.Text = "_";
	// 
	// linkLabel1
	// 
	this.linkLabel1.Location = new System.Drawing.Point(17, 205);
	this.linkLabel1.Name = "linkLabel1";
	this.linkLabel1.Size = new System.Drawing.Size(406, 16);
	this.linkLabel1.TabIndex = 20;
	this.linkLabel1.TabStop = true;
	this.linkLabel1.Text = "http://www.fenvavik.example";
	// 
	// labelAplicacion
	// 
	this.labelAplicacion.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
	this.labelAplicacion.Location = new System.Drawing.Point(58, 14);
	this.labelAplicacion.Name = "labelAplicacion";
	this.labelAplicacion.Size = new System.Drawing.Size(328, 24);
	this.labelAplicacion.TabIndex = 22;
	this.labelAplicacion.Text = "Order Lab Manager 2.0";
	// 
	// pictureBox1
	// 
	this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
	this.pictureBox1.Location = new System.Drawing.Point(26, 16);
	this.pictureBox1.Name = "pictureBox1";
	this.pictureBox1.Size = new System.Drawing.Size(16, 16);
	this.pictureBox1.TabIndex = 21;
	this.pictureBox1.TabStop = false;
	// 
	// LicenserForm
	// 
	this.AutoScale = false;
	this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
	this.ClientSize = new System.Drawing.Size(440, 297);
	this.Controls.Add(this.labelAplicacion);
	this.Controls.Add(this.pictureBox1);
	this.Controls.Add(this.linkLabel1);
	this.Controls.Add(this.label10);
	this.Controls.Add(this.label9);
	this.Controls.Add(this.label8);
	this.Controls.Add(this.label7);
	this.Controls.Add(this.label6);
	this.Controls.Add(this.label5);
	this.Controls.Add(this.mail);
	this.Controls.Add(this.tel);
	this.Controls.Add(this.Empresa);
	this.Controls.Add(this.num);
	this.Controls.Add(this.distributor);
	this.Controls.Add(this.year);
	this.Controls.Add(this.version);
	this.Controls.Add(this.product);
	this.Controls.Add(this.label4);
	this.Controls.Add(this.label3);
	this.Controls.Add(this.button1);
	this.Controls.Add(this.label2);
	this.Controls.Add(this.label1);
	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
	this.MaximizeBox = false;
	this.MinimizeBox = false;
	this.Name = "LicenserForm";
	this.Text = "FENVAVIK SOFTWARE LICENSE";
	this.ResumeLayout(false);

	}

    private void button1_Click(object sender, System.EventArgs e)
		{

		try
		{
		// The required lengths equal each box's MaxLength. A mismatch throws so that it lands in
		// the same catch as a parse failure.
		if(product.Text.Length != 3 || version.Text.Length != 3 ||
		year.Text.Length != 2 || distributor.Text.Length != 2 || num.Text.Length != 4)
		{
		throw new Exception("");
		}

		// The parsed values are discarded; these calls only reject text that does not parse as an
		// unsigned integer.
		uint.Parse(product.Text);
		uint.Parse(version.Text);
		uint.Parse(year.Text);
		uint.Parse(distributor.Text);
		uint.Parse(num.Text);
		}
		catch
		{
		MessageBox.Show(locale.LocaleError);
		validated = false;
		// None keeps the modal dialog open so the user can correct the input.
		this.DialogResult = DialogResult.None;
		return;
		}

		if(product.Text!=appNumber)
		{

		MessageBox.Show(locale.LocaleError);
		validated = false;
		this.DialogResult = DialogResult.None;
		return;
		}

		if(version.Text!=shortVersion)
		{
		MessageBox.Show(locale.LocaleError);
		validated = false;
		this.DialogResult = DialogResult.None;
		return;
		}

		if(Empresa.Text == string.Empty)
		{
		MessageBox.Show(locale.LocaleError2);
		validated = false;
		this.DialogResult = DialogResult.None;
		return;
		}

		validated = true;
		// OK closes a modally shown dialog and becomes its result.
		this.DialogResult = DialogResult.OK;

		}
	}
}
