using System;

namespace MetroFramework.Controls
{
    /// <summary>
    /// One label segment of MetroLinearGauge: its width is in proportion to Weight, and an
    /// Inverted segment is filled with the gauge's ForeColor.
    /// </summary>
    [Serializable()]
    public class MetroLinearGaugeLabel
    {
        public MetroLinearGaugeLabel()
        {
            Text = string.Empty;
            Weight = 1;
            Inverted = false;
        }

        private string m_text;
        private int m_weight;
        private bool m_inverted;

        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public int Weight
        {
            get { return m_weight; }
            set { m_weight = value; }
        }

        public bool Inverted
        {
            get { return m_inverted; }
            set { m_inverted = value; }
        }
    }
}
