using System;
using System.Collections.Generic;
using Mogre;

namespace Miyagi.Core
{
	/// <summary>
	/// A named set of text colours, one for each mouse event that changes a button's look.
	/// </summary>
	public class TextScheme
	{
		#region Fields

		private Dictionary<MaterialChangingEvent, ColourValue> colours = new Dictionary<MaterialChangingEvent, ColourValue>();
		private string name;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initialises a new instance of the <see cref="TextScheme"/> class, white for every event.
		/// </summary>
		/// <param name="name">The name of the scheme.</param>
		public TextScheme(string name)
		{
			this.name = name;
			foreach (MaterialChangingEvent e in Enum.GetValues(typeof(MaterialChangingEvent)))
				colours[e] = new ColourValue(1, 1, 1, 1);
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the text colour of each event.
		/// </summary>
		public Dictionary<MaterialChangingEvent, ColourValue> Colours
		{
			get { return colours; }
		}

		/// <summary>
		/// Gets the name of the scheme.
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		#endregion Properties
	}
}
