/*
 * Makes Text on this ComboBox subclass return the stored value instead of the shown label, and
 * makes writing Text store a value and let the helper choose the label. The new member only hides
 * the base property, so references typed as the base class still get the plain display text.
 */
using System;
using BDExcelOperation;

namespace TeldeZa
{
    public class CombDataWindowEx:CombDataWindow 
    {
        /// <summary>
        /// This class's own field, separate from the base class's private field of the same name.
        /// </summary>
        private String m_CurValue = "";
        
        public CombDataWindowEx()
        {
            m_CurValue = "";
            DataGridViewState = false;
        }
        public new String Text
        {
            get
            {                
                if (!String.IsNullOrEmpty(base.Text) && base.Text != opComb.TextShowValue)
                {
                    //增加此限制有两个原因：1、数据库中没有此项，2、是手工输入的方式                                                
                    this.opComb.SetShowValue(base.Text);
                }                
                return opComb.UserSelValue;
            }
            set
            {
                // An empty or null value clears the base text, the stored value and the cache. Any
                // other value is stored before SetShowValue picks its label.
                if (value == null || value.ToString() == "")
                {
                    base.Text = "";
                    if (opComb != null) opComb.UserSelValue = "";
                    m_CurValue = "";
                }
                else
                {
                    if (opComb == null) return;
   
                    opComb.UserSelValue = value;                        
                    this.opComb.SetShowValue(value.ToString());    
                    
                    m_CurValue = value.ToString();                    
                }
            }
        }
    }
}
