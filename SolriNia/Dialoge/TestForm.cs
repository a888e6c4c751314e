/*
 * Holds an empty test dialog and a reflection sample. CFront and CPfosten tag their string
 * properties with CfgMapperAttribute, whose object array holds a configuration path, and
 * button1_Click walks through CFront's properties to read each path and property name.
 */
using System;
using System.Windows.Forms;
using CplForm = SolriNia.Basics.CplForm;

namespace SolriNia.Dialoge
{
    public partial class TestForm : CplForm
    {
        public TestForm()
        {
            InitializeComponent();
        }

        public override void DlgInit()
        {        }

        /// <summary>
        /// GetProperties returns only public properties, so the public field _pfosten and its
        /// CPfosten entries are not visited.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            var props = typeof(CFront).GetProperties();


            foreach (var prop in props)
            {
                object[] attrs = prop.GetCustomAttributes(true);

                foreach (object attr in attrs)
                {
                    // The as cast yields null for any other attribute on the property, and that
                    // attribute is then passed over.
                    CfgMapperAttribute cfgAttr = attr as CfgMapperAttribute;
                    if (cfgAttr != null)
                    {
                        object[] pathParts = cfgAttr.CfgPath;
                        string name = prop.Name;

                    }
                }

            }
        }

    }

    /// <summary>
    /// Setting AllowMultiple to false limits each property to a single path.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CfgMapperAttribute : System.Attribute
    {
        private object[] _cfgPath;
        public object[] CfgPath
        {
            get { return _cfgPath; }
            set { _cfgPath = value; }
        }

        public CfgMapperAttribute(object[] cfgPath)
        {
            CfgPath = cfgPath;
        }
    }

    public class CFront
    {
        private string _label = "";
        private string _order = "";

        [CfgMapper(new object[] { "*FRONT_TEST*", "", "LABEL" })]
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        [CfgMapper(new object[] { "*FRONT_TEST*", "", "ORDER" })]
        public string Order
        {
            get { return _order; }
            set { _order = value; }
        }

        public CPfosten[] _pfosten = new CPfosten[] { };
    }

    public class CPfosten
    {
        private string _label = "";
        private string _height = "";
        private string _width = "";

        /// <summary>
        /// The path mixes strings with the integer 1, which is why the attribute takes object[]
        /// rather than string[].
        /// </summary>
        [CfgMapper(new object[] { "*FRONT_TEST*", "MULLION", 1, "LABEL" })]
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        [CfgMapper(new object[] { "*FRONT_TEST*", "MULLION", 1, "HEIGHT" })]
        public string Height
        {
            get { return _height; }
            set { _height = value; }
        }

        [CfgMapper(new object[] { "*FRONT_TEST*", "MULLION", 1, "WIDTH" })]
        public string Width
        {
            get { return _width; }
            set { _width = value; }
        }
    }
}
