/*
 * Attribute types that attach expression text and a label to model properties. DefaultExpression
 * holds four string slots and may appear many times on one property. The expression classes all
 * derive from it, directly or through SuggestedExpression, and the product-named subtypes add
 * nothing but a distinct type to filter on. Each preset subclass fills Description and Expression
 * in its parameterless constructor, so writing its name on a property attaches a ready-made
 * sample. The expression strings are stored as plain text, and nothing in these classes parses or
 * checks them.
 */
namespace RenreLin.Models.Target
{
  /// <summary>
  /// These product-named subtypes add no members. Because they are distinct types, one property can
  /// carry defaults for several products, and a reader picks one product by asking for that type.
  /// </summary>
  public class TALMENEXProDefaultExpression : DefaultExpression { }
  public class TALMENEXReadyDefaultExpression : DefaultExpression { }
  public class TALMENEXOnboardingDefaultExpression : DefaultExpression { }

  /// <summary>
  /// AllowMultiple = true lets one property carry several of these. AttributeUsage is itself an
  /// inherited attribute, so every subclass in this file takes on the same Property target and
  /// multiple use.
  /// </summary>
  [System.AttributeUsage(System.AttributeTargets.Property, AllowMultiple = true)]
  public class DefaultExpression : System.Attribute
  {
    public string Expression { get; set; }
    /// <summary>
    /// WhenExpression and ThenExpression are only ever set by named arguments at the point of use.
    /// None of the presets below assign them, so they stay null there.
    /// </summary>
    public string WhenExpression { get; set; }
    public string ThenExpression { get; set; }
    public string Description { get; set; }
  }

  /// <summary>
  /// Derives from DefaultExpression, so asking for DefaultExpression attributes by type also
  /// returns every suggested and product-specific one. Filter on the narrower type to tell defaults
  /// and suggestions apart.
  /// </summary>
  public class SuggestedExpression : DefaultExpression { }
  public class TALMENEXProSuggestedExpression : SuggestedExpression { }
  public class TALMENEXReadySuggestedExpression : SuggestedExpression { }

  /// <summary>
  /// A preset that pairs a label with expression text. The constructor takes no parameters, so
  /// every use of this type carries the same two values.
  /// </summary>
  public class TALMENEXProSuggestedExpressionEmployeeNumber : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionEmployeeNumber()
    {
      Description = "Employee number.";
      Expression = "Employment.EmployeeNumber";
    }
  }

  public class TALMENEXProSuggestedExpressionEmployeeID : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionEmployeeID()
    {
      Description = "Employee ID.";
      Expression = "Employment.EmployeeId";
    }
  }
  public class TALMENEXProSuggestedExpressionCompanyName : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionCompanyName()
    {
      Description = "Company name";
      Expression = "Company.CompanyName";
    }
  }

  public class TALMENEXProSuggestedExpressionOrgLevel1Code : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionOrgLevel1Code()
    {
      Description = "Org Level 1 code.";
      Expression = "OrgLevel1.Code";
    }
  }

  public class TALMENEXProSuggestedExpressionOrgLevel2Code : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionOrgLevel2Code()
    {
      Description = "Org Level 2 code.";
      Expression = "OrgLevel2.Code";
    }
  }

  public class TALMENEXProSuggestedExpressionOrgLevel3Code : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionOrgLevel3Code()
    {
      Description = "Org Level 3 code.";
      Expression = "OrgLevel3.Code";
    }
  }

  public class TALMENEXProSuggestedExpressionOrgLevel4Code : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionOrgLevel4Code()
    {
      Description = "Org Level 4 code.";
      Expression = "OrgLevel4.Code";
    }
  }

  public class TALMENEXProSuggestedExpressionOrgLevel1Description : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionOrgLevel1Description()
    {
      Description = "Org Level 1 description.";
      Expression = "OrgLevel1.Description";
    }
  }
  public class TALMENEXProSuggestedExpressionOrgLevel2Description : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionOrgLevel2Description()
    {
      Description = "Org Level 2 description";
      Expression = "OrgLevel2.Description";
    }
  }
  public class TALMENEXProSuggestedExpressionOrgLevel3Description : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionOrgLevel3Description()
    {
      Description = "Org Level 3 description";
      Expression = "OrgLevel3.Description";
    }
  }
  public class TALMENEXProSuggestedExpressionOrgLevel4Description : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionOrgLevel4Description()
    {
      Description = "Org Level 4 description";
      Expression = "OrgLevel4.Description";
    }
  }

  /// <summary>
  /// The inner quotes are escaped, so the stored expression holds a quoted " - " literal between
  /// the code field and the description field.
  /// </summary>
  public class TALMENEXProSuggestedExpressionOrgLevel1CodeDescription : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionOrgLevel1CodeDescription()
    {
      Description = "Org Level 1 code and description.";
      Expression = "OrgLevel1.Code + \" - \" + OrgLevel1.Description";
    }
  }

  public class TALMENEXProSuggestedExpressionOrgLevel2CodeDescription : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionOrgLevel2CodeDescription()
    {
      Description = "Org Level 2 code and description.";
      Expression = "OrgLevel2.Code + \" - \" + OrgLevel2.Description";
    }
  }

  public class TALMENEXProSuggestedExpressionOrgLevel3CodeDescription : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionOrgLevel3CodeDescription()
    {
      Description = "Org Level 3 code and description.";
      Expression = "OrgLevel3.Code + \" - \" + OrgLevel3.Description";
    }
  }

  public class TALMENEXProSuggestedExpressionOrgLevel4CodeDescription : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionOrgLevel4CodeDescription()
    {
      Description = "Org Level 4 code and description.";
      Expression = "OrgLevel4.Code + \" - \" + OrgLevel4.Description";
    }
  }

  /// <summary>
  /// The status filters compare EmploymentStatusCode with quoted single-letter codes. The letters
  /// are kept as given and are not checked against any list here.
  /// </summary>
  public class TALMENEXProSuggestedExpressionActiveEmployees : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionActiveEmployees()
    {
      Description = "Active employees";
      Expression = "Employment.EmploymentStatusCode == \"A\"";
    }
  }

  public class TALMENEXProSuggestedExpressionTerminatedEmployees : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionTerminatedEmployees()
    {
      Description = "Terminated employees";
      Expression = "Employment.EmploymentStatusCode == \"T\"";
    }
  }

  /// <summary>
  /// OneOf receives a single quoted string of comma-separated values, not separate arguments. The
  /// employee-number preset below uses the same form.
  /// </summary>
  public class TALMENEXProSuggestedExpressionActiveAndOnLeaveEmployees : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionActiveAndOnLeaveEmployees()
    {
      Description = "Active and on leave employees";
      Expression = "Employment.EmploymentStatusCode.OneOf(\"A,L\")";
    }
  }

  public class TALMENEXProSuggestedExpressionaAllExceptTerminatedEmployees : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionaAllExceptTerminatedEmployees()
    {
      Description = "All employees except terminated employees";
      Expression = "Employment.EmploymentStatusCode != \"T\"";
    }
  }

  public class TALMENEXProSuggestedExpressionaMutipleEmployeesByEmployeeNumber : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionaMutipleEmployeesByEmployeeNumber()
    {
      Description = "Mutiple employees by employee number";
      Expression = "Employment.EmployeeNumber.OneOf(\"000111,000222,000333\")";
    }
  }

  /// <summary>
  /// The remaining presets embed literal sample values, so applying one of them adds the filter
  /// with those exact values.
  /// </summary>
  public class TALMENEXProSuggestedExpressionaSingleEmployeeByEmployeeNumber : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionaSingleEmployeeByEmployeeNumber()
    {
      Description = "Single employee by employee number";
      Expression = "Employment.EmployeeNumber = \"000111\"";
    }
  }

  public class TALMENEXProSuggestedExpressionaEmployeesByCompanyCode : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionaEmployeesByCompanyCode()
    {
      Description = "Employees by company code";
      Expression = "Employment.CompanyCode = \"ACME\"";
    }
  }

  public class TALMENEXProSuggestedExpressionaEmployeesByEmployeeTypeCode : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionaEmployeesByEmployeeTypeCode()
    {
      Description = "Employees by employee type code";
      Expression = "Employment.EmployeeTypeCode = \"REG\"";
    }
  }

  public class TALMENEXProSuggestedExpressionaEmployeesByOrgLevel1Code : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionaEmployeesByOrgLevel1Code()
    {
      Description = "Employees by org level 1 code";
      Expression = "OrgLevel1.Code = \"IT\"";
    }
  }

  public class TALMENEXProSuggestedExpressionaEmployeesByLocationCode : TALMENEXProSuggestedExpression
  {
    public TALMENEXProSuggestedExpressionaEmployeesByLocationCode()
    {
      Description = "Employees by location code";
      Expression = "Location.LocationCode = \"NYC\"";
    }
  }


  /// <summary>
  /// Samples for the TALMENEXReady product list, read by type in the same way as the TALMENEXPro ones.
  /// </summary>
  public class TALMENEXReadySuggestedExpressionDepartment : TALMENEXReadySuggestedExpression
  {
    public TALMENEXReadySuggestedExpressionDepartment()
    {
      Description = "Department";
      Expression = "Employment.Department";
    }
  }

  /// <summary>
  /// Unlike the other presets, its constructor assigns nothing, so Description and Expression stay
  /// null unless the usage sets them by named argument.
  /// </summary>
  public class TALMENEXReadySuggestedExpressionActiveEmployees : TALMENEXReadySuggestedExpression
  {
    public TALMENEXReadySuggestedExpressionActiveEmployees()
    {
    }
  }

  /// <summary>
  /// A plain marker with default attribute usage, outside the DefaultExpression hierarchy. The
  /// three product Field markers share this empty shape and are told apart only by type.
  /// </summary>
  public class TALMENEXProField : System.Attribute
  {

  }

  public class TALMENEXReadyField : System.Attribute
  {

  }

  public class TALMENEXOnboardingField : System.Attribute
  {

  }
}
