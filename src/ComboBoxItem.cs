/*
 * Pairs a typed value with a display name. ToString returns the name, so a list control that
 * renders items through ToString shows the name while code reads Value.
 */
namespace LanleLia
{
    public class ComboBoxItem<T>
    {
        private T m_Value;
        private string m_Name;
        /// <summary>
        /// The default item holds default(T) and an empty name, so it displays as blank.
        /// </summary>
        public ComboBoxItem()
        {
            m_Value = default(T);
            m_Name = "";
        }
        public ComboBoxItem(T value, string name)
        {
            m_Value = value;
            m_Name = name;
        }
        public T Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }
        public override string ToString()
        {
            return m_Name;
        }

    }
}
