/*
 * Holds the English default texts of the activation dialog as public fields, which Activation
 * copies onto its controls through Locales or Traducir and uses in its message boxes; any field
 * can be replaced to translate it.
 */
namespace fenvavik.utils.Activation
{
	public class ActivationLocalization {
		public string LocaleActivationTitle ="LICENSE ACTIVATION";
		public string LocaleRollo1 = "This application requires a valid activation key that must be provided by Fenvavik Lab SL.";
		public string LocaleRollo2 = "The application will function for an evaluation period. At the end of the period it won´t run anymore if an activation key is entered.";
		public string LocaleLicenseNumber = "License number";
		public string LocaleInstallationKey = "Installation key";
		public string LocaleInstallationCounterKey = "Installation counterkey";
		/// <summary>
		/// {0} is filled through string.Format with DiasRestantes in ObtenerAutorizacion.
		/// </summary>
		public string LocaleEvaluationPeriod = "Evaluation period : {0} days left";
		public string LocaleContinueEvaluation = "Continue the evaluation";
		public string LocaleActivate = "Activate";
		public string LocaleBorrar = "Delete";
		/// <summary>
		/// Shown when EstablecerLicencia rejects the counterkey; Error2 to Error4 come from the two
		/// re-request dialogs, and LicenseError marks a licence number without five parts.
		/// </summary>
		public string LocaleActivationError = "Activation number isn´t valid, please enter again";
		public string LocaleActivationOk = "Your product has been activated.";
		public string LocaleActivationLicenseError = "Unhandled error. License format error.";
		public string LocaleActivationError2 = "You can´t enter a demonstration license number.";
		public string LocaleActivationError3 = "You must enter a valid license number in order to continue";
		public string LocaleActivationError4 = "You must enter a valid license number in order to continue, demo license has expired";
	}
}
