/*
 * Each class stamps its own EntityType and Class string in its constructor. It then reads its
 * natural key out of the inherited KeyValue, either whole or split on ':' for keys that combine an
 * employee and a company. ToString returns the class label, for use wherever a readable entity
 * name is needed.
 */
namespace RenreLin.Models.Source.Pro.PlatformConfig
{
    public class Person : PlatformConfigBase
    {
        public Person()
        {
            EntityType = EntityTypes.PlatformConfigPerson;
            Class = "Person";
        }

        /// <summary>
        /// Person uses the whole KeyValue as the employee id, with no splitting.
        /// </summary>
        public string EmployeeId => KeyValue;

        public override string ToString()
        {
            return "Person";
        }
    }

    public class Employment : PlatformConfigBase
    {
        public Employment()
        {
            EntityType = EntityTypes.PlatformConfigEmployment;
            Class = "Employment";
        }

        /// <summary>
        /// For KeyValue "E1:C1", EmployeeId gives "E1" and CompanyCode gives "C1". A null KeyValue
        /// yields null for both. CompanyCode needs at least one ':' in the key, because without one
        /// indexing [1] throws IndexOutOfRangeException.
        /// </summary>
        public string EmployeeId => KeyValue?.Split(':')[0];

        public string CompanyCode => KeyValue?.Split(':')[1];

        public override string ToString()
        {
            return "Employment";
        }
    }

    public class Employee : PlatformConfigBase
    {
        public Employee()
        {
            EntityType = EntityTypes.PlatformConfigEmployee;
            Class = "Employee";
        }

        public string EmployeeId => KeyValue;

        public override string ToString()
        {
            return "Employee";
        }
    }

    public class Job : PlatformConfigBase
    {
        public Job()
        {
            EntityType = EntityTypes.PlatformConfigJob;
            Class = "Job";
        }

        public string JobCode => KeyValue;

        public override string ToString()
        {
            return "Job";
        }
    }

    public class Location : PlatformConfigBase
    {
        public Location()
        {
            EntityType = EntityTypes.PlatformConfigLocation;
            Class = "Location";
        }

        public string LocationCode => KeyValue;

        public override string ToString()
        {
            return "Location";
        }
    }

    public class OrgLevel : PlatformConfigBase
    {
        /// <summary>
        /// This constructor sets EntityType to the level-1 value and Class to "OrgLevel" but leaves
        /// Level at 0. ToString therefore returns "OrgLevel0" unless Level is assigned afterwards.
        /// </summary>
        public OrgLevel()
        {
            EntityType = EntityTypes.PlatformConfigOrgLevel1;
            Class = "OrgLevel";
        }

        public string OrgLevelCode => KeyValue;

        public int Level { get; set; }

        /// <summary>
        /// For levels 1–4 this sets the matching EntityType and "OrgLevelN" Class. It does not
        /// chain to the parameterless constructor, so any other level leaves Class null and
        /// EntityType at its default value while Level keeps the number. For example, OrgLevel(5)
        /// reports "OrgLevel5".
        /// </summary>
        public OrgLevel(int level)
        {
            Level = level;
            switch (level)
            {
                case 1:
                    EntityType = EntityTypes.PlatformConfigOrgLevel1;
                    Class = "OrgLevel1";
                    break;
                case 2:
                    EntityType = EntityTypes.PlatformConfigOrgLevel2;
                    Class = "OrgLevel2";
                    break;
                case 3:
                    EntityType = EntityTypes.PlatformConfigOrgLevel3;
                    Class = "OrgLevel3";
                    break;
                case 4:
                    EntityType = EntityTypes.PlatformConfigOrgLevel4;
                    Class = "OrgLevel4";
                    break;
                default:
                    break;
            }
        }

        public override string ToString()
        {
            // The label is built from Level, so it follows whichever constructor or assignment set
            // Level last.
            return $"OrgLevel{Level}";
        }
    }

    public class OrgLevel1 : OrgLevel
    {
        /// <summary>
        /// The parameterless OrgLevel constructor runs first, setting Class to "OrgLevel". These
        /// assignments then overwrite Level, EntityType and Class, and the same order holds for
        /// levels 2–4.
        /// </summary>
        public OrgLevel1()
        {
            Level = 1;
            EntityType = EntityTypes.PlatformConfigOrgLevel1;
            Class = "OrgLevel1";
        }

        public override string ToString()
        {
            return "OrgLevel1";
        }
    }

    public class OrgLevel2 : OrgLevel
    {
        public OrgLevel2()
        {
            Level = 2;
            EntityType = EntityTypes.PlatformConfigOrgLevel2;
            Class = "OrgLevel2";
        }

        public override string ToString()
        {
            return "OrgLevel2";
        }
    }

    public class OrgLevel3 : OrgLevel
    {
        public OrgLevel3()
        {
            Level = 3;
            EntityType = EntityTypes.PlatformConfigOrgLevel3;
            Class = "OrgLevel3";
        }

        public override string ToString()
        {
            return "OrgLevel3";
        }
    }

    public class OrgLevel4 : OrgLevel
    {
        public OrgLevel4()
        {
            Level = 4;
            EntityType = EntityTypes.PlatformConfigOrgLevel4;
            Class = "OrgLevel4";
        }

        public override string ToString()
        {
            return "OrgLevel4";
        }
    }

    public class Address : PlatformConfigBase
    {
        public Address()
        {
            EntityType = EntityTypes.PlatformConfigAddress;
            Class = "Address";
        }

        public string EmployeeId => KeyValue;

        public override string ToString()
        {
            return "Address";
        }
    }

    public class InternationalEmployee : PlatformConfigBase
    {
        public InternationalEmployee()
        {
            EntityType = EntityTypes.PlatformConfigInternationalEmployee;
            Class = "InternationalEmployee";
        }

        /// <summary>
        /// Uses the same ':' split as Employment. EmployeeId is the part before the first colon and
        /// CompanyCode is the part after it, and CompanyCode needs a colon in the key.
        /// </summary>
        public string EmployeeId => KeyValue?.Split(':')[0];
        public string CompanyCode => KeyValue?.Split(':')[1];

        public override string ToString()
        {
            return "InternationalEmployee";
        }
    }
}
