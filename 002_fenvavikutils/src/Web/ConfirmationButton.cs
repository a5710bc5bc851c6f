using System.Windows.Forms;

/// @file "ConfirmationButton.cs"
namespace fenvavik.utils.Web
{
    /// <summary>
    /// Un boton con la capacidad de pedir confirmación al usuario mediante un mensaje que se define en la propiedad ConfirmationText
    /// </summary>
    public class ConfirmationButton : Button
    {
        /// <summary>
        /// Texto de confirmacion al usuario
        /// </summary>
        private string sConfirmationText = "";

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfirmationButton()
            : base()
        {
            // Do nothing here.
        }

        /// <summary>
        /// El texto de que se pregunta al usuario la confirmacion
        /// </summary>
        public string ConfirmationText
        {
            get
            {
                return this.sConfirmationText;
            }
            set
            {
                this.sConfirmationText = value;
            }
        }

        /// <summary>
        /// Con texto de confirmación, el click sigue solo si el usuario responde que sí
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.sConfirmationText) &&
                MessageBox.Show(this, this.sConfirmationText, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            base.OnClick(e);
        }
    }
}
