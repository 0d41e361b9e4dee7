/*
 * Builds a driver's parameter descriptions from an XML node. ParameterInfo reads a validity_label
 * attribute and the int_params, string_params and enum_params groups. It hands each element child
 * to the matching Create factory and appends the result to a lazily created
 * DriverParameterCollection. Each parameter constructor first runs Parameter's, which reads the
 * id, label and optional attributes and a ParameterHelp block, then reads its own attributes and
 * default_value child. EnumParameter runs IntParameter's constructor before collecting enum_values
 * items as EnumParameterItemValue objects, each with its own help. Numeric attributes go through
 * Convert.ToInt32, so non-numeric text throws out of the factories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Collections;

namespace Lanterex.Drivers.Catalog.Data_Objects
{
    /// <summary>
    /// Groups a driver's parameters by kind. The three collection properties never return null,
    /// because each getter creates an empty collection on first read or after null was assigned.
    /// </summary>
    [Serializable]
    public class ParameterInfo
    {
        public ParameterInfo()
        {
        }

        /// <summary>
        /// Recognises only the validity_label attribute, matched by local name so a namespace
        /// prefix is ignored; any other attribute is skipped. A null node is rejected before any
        /// attribute is read.
        /// </summary>
        protected ParameterInfo(XmlNode node)
        {
            if (node == null)
            {
                throw new ArgumentNullException("Xmldocument is null");
            }

            foreach (XmlAttribute attr in node.Attributes)
            {
                if (attr == null) continue;
                switch (attr.LocalName)
                {
                    case validity_label:
                        this.ValidityLabel = attr.Value;
                        break;
                }
            }

            // Groups are matched by Name, which includes any prefix, unlike the local-name
            // attribute match above. A group that appears more than once appends to the same
            // collection, so repeated int_params elements accumulate in document order.
            XmlNodeList paramsChildNodes = null;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                switch (childNode.Name)
                {
                    case int_params:
                        paramsChildNodes = childNode.ChildNodes;
                        foreach (XmlNode paramsChildNode in paramsChildNodes)
                        {
                            // Only element children of the group are handed to the factory;
                            // comments and whitespace nodes are skipped.
                            if (paramsChildNode.NodeType != XmlNodeType.Element) continue;
                            IntParameters.Add(IntParameter.Create(paramsChildNode));
                        }
                        break;
                    case string_params:
                        paramsChildNodes = childNode.ChildNodes;
                        foreach (XmlNode paramsChildNode in paramsChildNodes)
                        {
                            if (paramsChildNode.NodeType != XmlNodeType.Element) continue;
                            StringParameters.Add(StringParameter.Create(paramsChildNode));
                        }
                        break;
                    case enum_params:
                        paramsChildNodes = childNode.ChildNodes;
                        foreach (XmlNode paramsChildNode in paramsChildNodes)
                        {
                            if (paramsChildNode.NodeType != XmlNodeType.Element) continue;
                            EnumParameters.Add(EnumParameter.Create(paramsChildNode));
                        }
                        break;
                }
            }

        }

        /// <summary>
        /// Only forwards to the protected constructor, so the same null check and the same
        /// exceptions from the parameter factories apply.
        /// </summary>
        internal static ParameterInfo Create(XmlNode node)
        {
            return new ParameterInfo(node);
        }

        private DriverParameterCollection _IntParameters;
        public DriverParameterCollection IntParameters
        {
            get
            {
                // Creating on demand lets the XML constructor call Add without first assigning the
                // collection.
                if (_IntParameters == null)
                {
                    _IntParameters = new DriverParameterCollection();
                }
                return _IntParameters;
            }
            // Assigning null is harmless: the next read replaces it with a new empty collection.
            set
            {
                _IntParameters = value;
            }
        }


        private DriverParameterCollection _EnumParameters;
        /// <summary>
        /// Same lazy creation and null rule as IntParameters.
        /// </summary>
        public DriverParameterCollection EnumParameters
        {
            get
            {
                if (_EnumParameters == null)
                {
                    _EnumParameters = new DriverParameterCollection();
                }
                return _EnumParameters;
            }
            set
            {
                _EnumParameters = value;
            }
        }


        private DriverParameterCollection _StringParameters;
        /// <summary>
        /// Same lazy creation and null rule as IntParameters.
        /// </summary>
        public DriverParameterCollection StringParameters
        {
            get
            {
                if (_StringParameters == null)
                {
                    _StringParameters = new DriverParameterCollection();
                }
                return _StringParameters;
            }
            set
            {
                _StringParameters = value;
            }
        }



        /// <summary>
        /// Set only from the validity_label attribute; it stays null when the node lacks that
        /// attribute.
        /// </summary>
        public string ValidityLabel
        {
            get;

            set;
        }

        internal const string driver_params = "driver_params";
        internal const string command_params = "command_params";
        /// <summary>
        /// Names the constructor compares against; a string switch is case-sensitive, so
        /// "Int_Params" would not match.
        /// </summary>
        internal const string validity_label = "validity_label";
        internal const string int_params = "int_params";
        internal const string string_params = "string_params";
        internal const string enum_params = "enum_params";

    }

    /// <summary>
    /// Common base for every parameter kind. It holds the id, label, optional flag and help, and
    /// leaves the storage and type of DefaultValue to each subclass.
    /// </summary>
    [Serializable]
    public abstract class Parameter
    {
        public Parameter()
        {
        }

        /// <summary>
        /// Attributes are matched by local name. An empty param_id or param_optional leaves the
        /// property at 0, and the continue inside the switch moves straight on to the next
        /// attribute.
        /// </summary>
        protected Parameter(XmlNode node)
        {
            foreach (XmlAttribute attr in node.Attributes)
            {
                switch (attr.LocalName)
                {
                    case param_id:
                        {
                            if (string.IsNullOrEmpty(attr.Value))
                            {
                                continue;
                            }
                            // Convert.ToInt32 throws on non-numeric text such as "x1". Nothing
                            // here catches it, so it ends construction of the whole ParameterInfo.
                            this.ID = Convert.ToInt32(attr.Value);
                        }
                        break;
                    case param_label:
                        this.Label = attr.Value;
                        break;
                    case param_optional:
                        {
                            if (string.IsNullOrEmpty(attr.Value))
                            {
                                continue;
                            }
                            this.Optional = Convert.ToInt32(attr.Value);
                        }
                        break;
                    default: continue;
                }
            }
            // ParameterHelp's constructor only walks child nodes, so for a node without a
            // param_help_text child it returns an object whose Locale, Title and Detail are null.
            // ParameterHelp is therefore normally non-null even when no help is given, and the
            // catch only absorbs exceptions actually thrown while reading.
            try
            {
                this.ParameterHelp = Lanterex.Drivers.Catalog.Data_Objects.ParameterHelp.Create(node);
            }
            catch (Exception)
            {
                //<parameter_help> not defined,proceed without error
            }
        }


        /// <summary>
        /// Each subclass supplies its own storage: a boxed int for IntParameter and EnumParameter,
        /// and a string for StringParameter. It stays null when no default_value child was read.
        /// </summary>
        public abstract object DefaultValue { get; set; }


        public int ID
        {
            get;

            set;
        }


        public string Label
        {
            get;

            set;
        }


        /// <summary>
        /// Read as an integer from param_optional; it is 0 when the attribute is missing or empty.
        /// </summary>
        public int Optional
        {
            get;

            set;
        }


        public ParameterHelp ParameterHelp
        {
            get;

            set;
        }

        /// <summary>
        /// default_value names the child element that the subclasses look for.
        /// </summary>
        internal const string param_id = "param_id";
        internal const string param_label = "param_label";
        internal const string param_optional = "param_optional";
        internal const string default_value = "default_value";
    }

    /// <summary>
    /// Numeric parameter with range, size and an integer default.
    /// </summary>
    [Serializable]
    public class IntParameter : Parameter
    {
        /// <summary>
        /// By the time this runs, the base constructor has already set ID, Label, Optional and
        /// ParameterHelp. Here attributes are matched by Name, which includes any prefix, rather
        /// than by local name; an empty attribute leaves its property at 0.
        /// </summary>
        protected IntParameter(XmlNode node)
            : base(node)
        {
            int value;
            foreach (XmlAttribute attr in node.Attributes)
            {
                switch (attr.Name)
                {
                    case param_min_value:
                        {
                            if (string.IsNullOrEmpty(attr.Value))
                            {
                                continue;
                            }
                            this.MinValue = Convert.ToInt32(attr.Value);
                        }
                        break;
                    case param_max_value:
                        {
                            if (string.IsNullOrEmpty(attr.Value))
                            {
                                continue;
                            }
                            this.MaxValue = Convert.ToInt32(attr.Value);
                        }
                        break;
                    case param_size:
                        {
                            if (string.IsNullOrEmpty(attr.Value))
                            {
                                continue;
                            }
                            this.Size = Convert.ToInt32(attr.Value);
                        }
                        break;
                    default: continue;

                }
            }
            // Only the first default_value child is used, because the return leaves the
            // constructor after it. An EnumParameter still scans for enum_values afterwards, since
            // its own constructor body runs after this one returns.
            if (node.HasChildNodes)
            {
                foreach (XmlNode childnode in node.ChildNodes)
                {
                    switch (childnode.LocalName)
                    {
                        case default_value:
                            value = 0;
                            // TryParse leaves value at 0 on bad text, so "abc" gives a default of
                            // 0 and "42" gives 42; DefaultValue then holds a boxed int.
                            int.TryParse(childnode.InnerText, out value);
                            this.DefaultValue = value;

                            return;
                    }
                }
            }
        }

        internal static IntParameter Create(XmlNode node)
        {
            return new IntParameter(node);
        }

        /// <summary>
        /// Leaves every numeric property at 0 and DefaultValue null.
        /// </summary>
        public IntParameter()
        {
        }

        /// <summary>
        /// MinValue, MaxValue and Size are stored as read. Nothing here checks that MinValue is at
        /// most MaxValue or that the default lies between them.
        /// </summary>
        public int MinValue
        {
            get;

            set;
        }


        public int MaxValue
        {
            get;

            set;
        }


        public int Size
        {
            get;

            set;
        }


        public override object DefaultValue
        {
            get;

            set;
        }


        internal const string param_min_value = "param_min_value";
        internal const string param_max_value = "param_max_value";
        internal const string param_size = "param_size";
    }

    /// <summary>
    /// Integer parameter whose allowed values are listed as items; it inherits range, size and
    /// default handling from IntParameter.
    /// </summary>
    [Serializable]
    public class EnumParameter : IntParameter
    {
        protected EnumParameter(XmlNode node)
            : base(node)
        {

            // Each element child of enum_values becomes one item, in document order. Several
            // enum_values groups all append to the same Items list.
            if (node.HasChildNodes == true)
            {
                foreach (XmlNode childnode in node.ChildNodes)
                {
                    switch (childnode.LocalName)
                    {
                        case enum_values:
                            foreach (XmlNode childvalueNode in childnode.ChildNodes)
                            {
                                if (childvalueNode.NodeType != XmlNodeType.Element) continue;
                                this.Items.Add(new EnumParameterItemValue(childvalueNode));
                            }
                            break;
                    }
                }
            }
        }

        internal static EnumParameter Create(XmlNode node)
        {
            return new EnumParameter(node);
        }

        public EnumParameter()
        {
        }


        /// <summary>
        /// Forwards to IntParameter's storage, so the default is the integer parsed from
        /// default_value.
        /// </summary>
        public override object DefaultValue
        {
            get
            {
                return base.DefaultValue;
            }
            set
            {
                base.DefaultValue = value;
            }
        }


        private List<EnumParameterItemValue> _Items;
        /// <summary>
        /// Created empty on first read and recreated after null is assigned, like the parameter
        /// collections.
        /// </summary>
        public List<EnumParameterItemValue> Items
        {
            get
            {
                if (_Items == null)
                {
                    _Items = new List<EnumParameterItemValue>();
                }
                return _Items;
            }
            set
            {
                _Items = value;
            }
        }

        /// <summary>
        /// Formats as ID:Label; for example, ID 5 and label "Mode" give "5:Mode".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}:{1}", this.ID, this.Label);
        }

        internal const string default_enum_value_id = "default_enum_value_id";
        internal const string enum_values = "enum_values";
    }

    /// <summary>
    /// Text parameter with length bounds and a string default.
    /// </summary>
    [Serializable]
    public class StringParameter : Parameter
    {
        protected StringParameter(XmlNode node)
            : base(node)
        {
            foreach (XmlAttribute attr in node.Attributes)
            {
                // Attributes are matched by Name, as in IntParameter; an empty length attribute
                // leaves that bound at 0.
                switch (attr.Name)
                {
                    case param_min_length:
                        {
                            if (string.IsNullOrEmpty(attr.Value))
                            {
                                continue;
                            }
                            this.MinLength = Convert.ToInt32(attr.Value);
                        }
                        break;
                    case param_max_length:
                        {
                            if (string.IsNullOrEmpty(attr.Value))
                            {
                                continue;
                            }
                            this.MaxLength = Convert.ToInt32(attr.Value);
                        }
                        break;
                    default: continue;
                }
            }
            if (node.HasChildNodes)
            {
                foreach (XmlNode childnode in node.ChildNodes)
                {
                    switch (childnode.LocalName)
                    {
                        // InnerText is kept as it is, so an empty default_value element gives an
                        // empty string rather than null. Only the first such child is read.
                        case default_value:
                            this.DefaultValue = childnode.InnerText;
                            return;
                    }
                }
            }
        }


        public StringParameter()
        {
        }

        internal static StringParameter Create(XmlNode node)
        {
            return new StringParameter(node);
        }

        public int MinLength
        {
            get;

            set;
        }


        public int MaxLength
        {
            get;

            set;
        }


        public override object DefaultValue
        {
            get;

            set;
        }


        internal const string param_min_length = "param_min_length";
        internal const string param_max_length = "param_max_length";
    }

    /// <summary>
    /// Help text for a parameter or enum item, read from the nested param_help_text and param_help
    /// elements under the node it is given.
    /// </summary>
    [Serializable]
    public class ParameterHelp
    {
        /// <summary>
        /// Walks param_help_text, then each param_help inside it, taking the locale attribute and
        /// the help_title and help_detail texts. When several param_help elements are present, each
        /// overwrites the fields it contains, so the last element that supplies a field wins
        /// whatever its locale.
        /// </summary>
        protected ParameterHelp(XmlNode node)
        {
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode == null) continue;
                switch (childNode.LocalName)
                {
                    case param_help_text:
                        {
                            foreach (XmlNode helpchildnode in childNode.ChildNodes)
                            {
                                switch (helpchildnode.LocalName)
                                {
                                    case param_help:
                                        {
                                            foreach (XmlAttribute childattr in helpchildnode.Attributes)
                                            {
                                                switch (childattr.LocalName)
                                                {
                                                    case locale:
                                                        this.Locale = childattr.Value;
                                                        break;
                                                }
                                            }

                                            foreach (XmlNode paramhelpchildnode in helpchildnode.ChildNodes)
                                            {
                                                switch (paramhelpchildnode.LocalName)
                                                {
                                                    case help_title:
                                                        this.Title = paramhelpchildnode.InnerText;
                                                        break;
                                                    case help_detail:
                                                        this.Detail = paramhelpchildnode.InnerText;
                                                        break;

                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        break;
                }
            }

        }

        internal static ParameterHelp Create(XmlNode node)
        {
            return new ParameterHelp(node);
        }
        public ParameterHelp()
        {
        }


        public string Locale
        {
            get;

            set;
        }


        public string Title
        {
            get;

            set;
        }


        public string Detail
        {
            get;

            set;
        }

        /// <summary>
        /// A null Title or Detail appends nothing, so help with no text prints "Title=, Detail=".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Title=");
            sb.Append(this.Title);
            sb.Append(", ");
            sb.Append("Detail=");
            sb.Append(this.Detail);
            return sb.ToString();
        }

        internal const string param_help_text = "param_help_text";
        internal const string param_help = "param_help";
        internal const string locale = "locale";
        internal const string help_title = "help_title";
        internal const string help_detail = "help_detail";
    }

    /// <summary>
    /// List&lt;Parameter&gt; whose constructors only forward to List's; it holds int, string and
    /// enum parameters alike.
    /// </summary>
    [Serializable]
    public class DriverParameterCollection : List<Parameter>
    {
        public DriverParameterCollection()
            : base()
        {

        }
        public DriverParameterCollection(int capacity)
            : base(capacity)
        {

        }
        public DriverParameterCollection(IEnumerable<Parameter> collection)
            : base(collection)
        {

        }
    }

    /// <summary>
    /// One selectable value of an EnumParameter: a numeric id, a display value and optional help.
    /// </summary>
    [Serializable]
    public class EnumParameterItemValue
    {
        /// <summary>
        /// Value starts as a bare object, so it is non-null even when no value attribute is read;
        /// ToString then shows the object's type name.
        /// </summary>
        public EnumParameterItemValue()
        {
            this.Value = new object();
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so Value is set before the attributes are
        /// read; a value attribute replaces it with a string. Attributes are matched by Name.
        /// </summary>
        public EnumParameterItemValue(XmlNode node)
            : this()
        {
            foreach (XmlAttribute attr in node.Attributes)
            {
                switch (attr.Name)
                {
                    case value_id:
                        {
                            if (string.IsNullOrEmpty(attr.Value))
                            {
                                continue;
                            }
                            // An empty value_id leaves ValueID at 0; non-numeric text throws from
                            // Convert.ToInt32.
                            this.ValueID = Convert.ToInt32(attr.Value);
                        }
                        break;
                    case value:
                        this.Value = attr.Value;
                        break;
                    default: continue;
                }
            }
            // Help is read from this item's own children, the same way as for Parameter.
            try
            {
                this.ParameterHelp = Lanterex.Drivers.Catalog.Data_Objects.ParameterHelp.Create(node);
            }
            catch (Exception)
            {
                //<parameter_help> not defined,proceed without error
            }
        }

        public int ValueID
        {
            get;

            set;
        }


        public object Value
        {
            get;

            set;
        }

        public ParameterHelp ParameterHelp
        {
            get;

            set;
        }

        /// <summary>
        /// For example, value_id "3" and value "High" give "3:High".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}:{1}", this.ValueID, this.Value);
        }

        internal const string value_id = "value_id";
        internal const string value = "value";
    }

}
