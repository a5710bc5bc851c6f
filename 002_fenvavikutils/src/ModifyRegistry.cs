using Microsoft.Win32;

namespace fenvavik.utils
{
	/// <summary>
	/// Lee valores de una clave del registro: BaseRegistryKey\SubKey.
	/// </summary>
	public class ModifyRegistry
	{
		private RegistryKey baseRegistryKey = Registry.LocalMachine;
		private string subKey = "";

		public RegistryKey BaseRegistryKey
		{
			get { return baseRegistryKey; }
			set { baseRegistryKey = value; }
		}

		public string SubKey
		{
			get { return subKey; }
			set { subKey = value; }
		}

		/// <summary>
		/// Devuelve el valor indicado ("" es el valor por defecto de la clave), o null si la clave
		/// o el valor no existen.
		/// </summary>
		public string Read(string keyName)
		{
			using (RegistryKey key = baseRegistryKey.OpenSubKey(subKey))
			{
				if (key == null)
					return null;
				object value = key.GetValue(keyName);
				return value == null ? null : value.ToString();
			}
		}
	}
}
