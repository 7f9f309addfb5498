using System.Collections.ObjectModel;

namespace Miyagi.Core
{
	/// <summary>
	/// A list of material schemes that can be looked up by name.
	/// </summary>
	public class MaterialSchemeCollection : Collection<MaterialScheme>
	{
		/// <summary>
		/// Gets the scheme of that name, or null when there is none.
		/// </summary>
		public MaterialScheme this[string name]
		{
			get
			{
				foreach (MaterialScheme scheme in this)
					if (scheme.Name == name) return scheme;
				return null;
			}
		}
	}
}
