/*
 * Holds the attributes that arrays and objects share, as read from the module definition XML:
 * names, a numeric data type code, access, default value, limits and PDO mapping data. Values
 * given as text in the XML stay text, so DefaultValue, LowLimit and HighLimit are neither parsed
 * nor checked here. ModuleSetReader fills the mapping fields only when PdoMappable is true;
 * otherwise they keep their type defaults.
 */
namespace Belrilor.AesEdsCreator.Data
{
    public class ModuleObjectBase : IModuleObjectBase
    {
        #region MyVars
        private string name;
        private string paramName;
        /// <summary>
        /// A numeric code read as decimal or 0x-prefixed hex; DataTypeSizes maps the known codes to
        /// byte sizes.
        /// </summary>
        private int dataType;
        private AccessType accessType;
        private string defaultValue;
        private bool isPdoMappable;
        private string lowLimit;
        private string highLimit;
        private MappingDirection mappingDirection;
        /// <summary>
        /// Nullable, yet ModuleSetReader assigns a number whenever PDO mapping is on. A SingleIndex
        /// object is only kept when both PDO ends are equal, and two nulls count as equal.
        /// </summary>
        private int? firstPdoNo;
        private int? lastPdoNo;
        /// <summary>
        /// Set only for objects, from SubNullName in the XML; arrays leave it null.
        /// </summary>
        private string subNullName;
        #endregion

        #region Properties
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string ParameterName
        {
            get
            {
                return this.paramName;
            }
            set
            {
                this.paramName = value;
            }
        }

        public int DataType
        {
            get
            {
                return this.dataType;
            }
            set
            {
                this.dataType = value;
            }
        }

        public AccessType AccessType
        {
            get
            {
                return this.accessType;
            }
            set
            {
                this.accessType = value;
            }
        }

        public string DefaultValue
        {
            get
            {
                return this.defaultValue;
            }
            set
            {
                this.defaultValue = value;
            }
        }

        public bool PdoMappable
        {
            get
            {
                return this.isPdoMappable;
            }
            set
            {
                this.isPdoMappable = value;
            }
        }

        public string LowLimit
        {
            get
            {
                return this.lowLimit;
            }
            set
            {
                this.lowLimit = value;
            }
        }

        public string HighLimit
        {
            get
            {
                return this.highLimit;
            }
            set
            {
                this.highLimit = value;
            }
        }

        public MappingDirection MappingDirection
        {
            get
            {
                return this.mappingDirection;
            }
            set
            {
                this.mappingDirection = value;
            }
        }

        public int? FirstMappablePdo
        {
            get
            {
                return this.firstPdoNo;
            }
            set
            {
                this.firstPdoNo = value;
            }
        }

        public int? LastMappablePdo
        {
            get
            {
                return this.lastPdoNo;
            }
            set
            {
                this.lastPdoNo = value;
            }
        }

        public string SubNullName
        {
            get
            {
                return this.subNullName;
            }
            set
            {
                this.subNullName = value;
            }
        }

        #endregion

        #region Constructors
        public ModuleObjectBase()
        {

        }
        #endregion
    }
}
