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
            // Only stores the text; nothing shown here displays it or asks the user.
            get
            {
                return this.sConfirmationText;
            }
            set
            {
                this.sConfirmationText = value;
            }
        }
    }
}
