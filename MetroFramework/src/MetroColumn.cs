/*
 * Holds a column sizing setting, a style plus an integer value, which starts as Absolute with
 * zero.
 */
using System;
using System.Windows.Forms;

namespace MetroFramework
{
	/// <summary>
	/// Serializable lets runtime formatters save and restore instances.
	/// </summary>
	[Serializable()]
	public class MetroColumn
	{
		public MetroColumn()
		{
			Style = eStyle.Absolute;
			Value = 0;
		}

		public enum eStyle
		{
			Absolute,
			Percent,
			AutoSize,
		}

		private eStyle m_style;
		private int m_value;

		public eStyle Style
		{
			get { return m_style; }
			set { m_style = value; }
		}

		public int Value
		{
			get { return m_value; }
			set { m_value = value; }
		}
	}
}
