using System.Configuration;


namespace ZalraRia.Vo
{
    /// <summary>
    /// DataBag 설정정보
    /// </summary>
    public sealed class DataBagConfigSection : ConfigurationSection
    {
        #region properties
        /// <summary>
        /// DataBag들의 설정정보
        /// </summary>
        [ConfigurationProperty("DataBags", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(DataBagConfigElement),
            AddItemName = "add",
            ClearItemsName = "clear",
            RemoveItemName = "remove")]
        public DataBagConfigElementCollection DataBags
        {
            // Collection built from the <DataBags> element, whose entries use the add, clear and
            // remove names declared above.
            get
            {
                return (DataBagConfigElementCollection)base["DataBags"];
            }
        }
        #endregion
    }

    /// <summary>
    /// 개별 DataBag의 설정정보
    /// </summary>
    public class DataBagConfigElementCollection : ConfigurationElementCollection
    {
        #region method

        /// <summary>
        /// 새로운 DataBag 설정정보 요소 생성.
        /// </summary>
        /// <returns>DataBag 설정정보 요소</returns>
        protected override ConfigurationElement CreateNewElement()
        {
            // Called by the configuration system to create one element for each <add> entry it
            // reads.
            return new DataBagConfigElement();
        }


        /// <summary>
        /// DataBagConfigElemen키값 생성
        /// </summary>
        /// <param name="element">DataBag 설정정보 요소</param>
        /// <returns>DataBagConfigElemen키값</returns>
        protected override object GetElementKey(ConfigurationElement element)
        {
            // Entries are keyed by their name attribute; DataBag looks a bag up by this key.
            return ((DataBagConfigElement)element).Name;
        }

        /// <summary>
        /// DataBag 설정정보 요소 추가
        /// </summary>
        /// <param name="path"></param>
        public void Add(DataBagConfigElement path)
        {
            BaseAdd(path);
        }

        /// <summary>
        /// DataBag 설정정보 요소 삭제
        /// </summary>
        /// <param name="name"></param>
        public void Remove(string name)
        {
            BaseRemove(name);
        }

        /// <summary>
        /// DataBag 설정정보 요소 전부 삭제
        /// </summary>
        public void Clear()
        {
            BaseClear();
        }
        #endregion

        #region properties

        /// <summary>
        /// DataBag 설정정보 요소 단일 선택
        /// </summary>
        /// <param name="name">DataBag 설정정보 요소의 Key</param>
        /// <returns>DataBag 설정정보 요소</returns>
        public new DataBagConfigElement this[string name]
        {
            get
            {
                // Returns null when no entry has this name; DataBag relies on that to report a
                // missing bag.
                return (DataBagConfigElement)BaseGet(name);
            }
        }

        /// <summary>
        /// DataBag 설정정보 요소 단일 선택
        /// </summary>
        /// <param name="index">DataBag 설정정보 요소의 Index</param>
        /// <returns>DataBag 설정정보 요소</returns>
        public new DataBagConfigElement this[int index]
        {
            get
            {
                // Index follows the order of entries in the collection.
                return (DataBagConfigElement)BaseGet(index);
            }
        }
        #endregion
    }

    /// <summary>
    /// 개별 DataBag의 설정정보
    /// </summary>
    public class DataBagConfigElement : ConfigurationElement
    {
        #region Constructor

        /// <summary>
        /// 스키마 초기화
        /// </summary>
        public DataBagConfigElement()
        {
        }

        /// <summary>
        /// 스키마 초기화
        /// </summary>
        /// <param name="name">DataBag 이름</param>
        /// <param name="connectionString">Database 커넥션 문자열</param>
        /// <param name="commandTimeout">Command Timeout</param>
        public DataBagConfigElement(string name, string connectionString, int commandTimeout)
        {
            // DBMSType is not set here; it must be assigned before use, since DataBag parses it.
            this["name"] = name;
            this["connectionString"] = connectionString;
            this["commandTimeout"] = commandTimeout;
        }
        #endregion

        #region properties

        /// <summary>
        /// DataBag 이름
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get
            {
                return (string)this["name"];
            }
            set
            {
                this["name"] = value;
            }
        }

        /// <summary>
        /// RDBMS Type
        /// </summary>
        [ConfigurationProperty("DBMSType", IsRequired = true)]
        public string DBMSType
        {
            // Held as text; DataBag converts it with Enum.Parse, so it must match a DBMSTypes name
            // exactly.
            get
            {
                return (string)this["DBMSType"];
            }
            set
            {
                this["DBMSType"] = value;
            }
        }

        /// <summary>
        /// Database 커넥션 문자열
        /// </summary>
        [ConfigurationProperty("connectionString", IsRequired = true)]
        public string ConnectionString
        {
            get
            {
                return (string)this["connectionString"];
            }
            set
            {
                this["connectionString"] = value;
            }
        }

        /// <summary>
        /// Command Timeout
        /// </summary>
        [ConfigurationProperty("commandTimeout", IsRequired = true)]
        public int CommandTimeout
        {
            get
            {
                // The configuration system stores this attribute as an int because of the declared
                // property type; text that is not a number fails when the configuration is loaded.
                return (int)this["commandTimeout"];
            }
            set
            {
                this["commandTimeout"] = value;
            }
        }
        #endregion
    }
}
