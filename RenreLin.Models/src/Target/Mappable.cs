/*
 * Declares attribute types that annotate model properties with mapping and display metadata.
 * Mappable carries the mapping settings through one wide constructor. Each subclass presets some
 * settings, such as AttributeType, ProcessingOrder or the apply flags, and forwards the rest with
 * named arguments, so every variant ends in that one constructor. Flags the constructor does not
 * take, such as IsProvisioningRule and IsContainerField, are set afterwards in subclass
 * constructor bodies or by named property arguments where the attribute is applied. Explorable
 * holds column layout numbers, and the empty classes act only as markers.
 */
namespace RenreLin.Models.Target
{
  /// <summary>
  /// A marker attribute with no members. No class in this file declares AttributeUsage, so each
  /// takes the default usage: any target, at most one instance per element, and inherited by
  /// derived types.
  /// </summary>
  public class Selectable : System.Attribute
  {
  }

  public class Contact : System.Attribute
  {
  }

  public class FromPro : System.Attribute
  {
  }

  /// <summary>
  /// Layout values for a displayed column. Properties left out by the chosen constructor stay 0 or
  /// null, so 0 means "not given". For example, Explorable(3, 120) sets SortOrder 3 and Width 120,
  /// and leaves MinWidth and MaxWidth at 0 and HeaderText null.
  /// </summary>
  public class Explorable : System.Attribute
  {
    public int SortOrder { get; set; }
    public int Width { get; set; }
    public int MinWidth { get; set; }
    public int MaxWidth { get; set; }
    public string HeaderText { get; set; }

    public Explorable(int sortOrder)
    {
      SortOrder = sortOrder;
    }

    public Explorable(int sortOrder, int width)
    {
      SortOrder = sortOrder;
      Width = width;
    }

    /// <summary>
    /// This overload and the next differ only in the type of the third argument. Explorable(1, 100,
    /// "Name") binds here and sets HeaderText, while Explorable(1, 100, 50) binds below and sets
    /// MinWidth.
    /// </summary>
    public Explorable(int sortOrder, int width, string headerText)
    {
      SortOrder = sortOrder;
      Width = width;
      HeaderText = headerText;
    }

    public Explorable(int sortOrder, int width, int minWidth)
    {
      SortOrder = sortOrder;
      Width = width;
      MinWidth = minWidth;
    }

    /// <summary>
    /// This is the only overload that sets MaxWidth. No overload combines HeaderText with the min
    /// or max widths, so those combinations need named property arguments at the point of use.
    /// </summary>
    public Explorable(int sortOrder, int width, int minWidth, int maxWidth)
    {
      SortOrder = sortOrder;
      Width = width;
      MinWidth = minWidth;
      MaxWidth = maxWidth;
    }
  }


  /// <summary>
  /// A marker with no members. It shares its name with the bool MailSourceOfTruth property on
  /// Mappable, but nothing in these classes connects the two.
  /// </summary>
  public class MailSourceOfTruth : System.Attribute
  {
  }

  public class TelephoneNumberSourceOfTruth : System.Attribute
  {
  }



  /// <summary>
  /// The root of the mapping attributes. Subclass constructors call the constructor below with
  /// every argument named, so reordering its parameters keeps them compiling, but renaming any
  /// parameter breaks them.
  /// </summary>
  public class Mappable : System.Attribute
  {
    public int ProcessingOrder { get; set; }
    public AttributeTypes AttributeType { get; set; }
    public ExpressionResultTypes ExpressionResultType { get; set; }
    public bool AllowSourceOfTruthChange { get; set; }
    public string DefaultExpression { get; set; }

    public bool Required { get; set; }

    public bool ApplyOnInsert { get; set; }
    public bool ApplyOnUpdate { get; set; }
    public bool ApplyEmptyExpressionResult { get; set; }
    public string EmptyExpressionDefaultValue { get; set; }
    public int MaxLength { get; set; }
    public bool RemoveWhiteSpace { get; set; }
    public bool IsMultiValue { get; set; }
    /// <summary>
    /// IsProvisioningRule, IsContainerField and the two source-of-truth flags below are not
    /// constructor parameters. They start false and become true only through
    /// ProvisioningRuleMappable, ContainerFieldMappable, or a named argument such as
    /// MailSourceOfTruth = true where the attribute is applied.
    /// </summary>
    public bool IsProvisioningRule { get; set; }
    public bool IsContainerField { get; set; }
    public bool MailSourceOfTruth { get; set; }
    public bool TelephoneNumberSourceOfTruth { get; set; }

    /// <summary>
    /// The optional tail gives an empty EmptyExpressionDefaultValue, RemoveWhiteSpace false and
    /// MaxLength 0. A subclass call that omits these three gets exactly those values.
    /// </summary>
    public Mappable(int processingOrder, AttributeTypes attributeType, ExpressionResultTypes expressionResultType, bool allowSourceOfTruthChange, bool required, string defaultExpression, bool applyOnInsert, bool applyOnUpdate, bool isMultiValue, bool applyEmptyExpressionResult, string emptyExpressionDefaultValue = "", bool removeWhiteSpace = false, int maxLength = 0)
    {
      ProcessingOrder = processingOrder;
      AttributeType = attributeType;
      ExpressionResultType = expressionResultType;
      AllowSourceOfTruthChange = allowSourceOfTruthChange;
      this.DefaultExpression = defaultExpression;
      Required = required;
      ApplyOnInsert = applyOnInsert;
      ApplyOnUpdate = applyOnUpdate;
      IsMultiValue = isMultiValue;
      ApplyEmptyExpressionResult = applyEmptyExpressionResult;
      EmptyExpressionDefaultValue = emptyExpressionDefaultValue;
      RemoveWhiteSpace = removeWhiteSpace;
      MaxLength = maxLength;
    }
  }
  /// <summary>
  /// A link variant that always uses AttributeTypes.Field and keeps Required, both apply flags,
  /// AllowSourceOfTruthChange and ApplyEmptyExpressionResult false. Only the order, result type,
  /// multi-value flag, default expression and maxLength come from the caller.
  /// </summary>
  public class LinkMappable : Mappable
  {
    public LinkMappable(int processingOrder, ExpressionResultTypes expressionResultType, bool isMultiValue, string defaultExpression, int maxLength) : base(processingOrder: processingOrder, attributeType: AttributeTypes.Field, expressionResultType: expressionResultType, allowSourceOfTruthChange: false, required: false, defaultExpression: defaultExpression, applyOnInsert: false, applyOnUpdate: false, isMultiValue: isMultiValue, applyEmptyExpressionResult: false, emptyExpressionDefaultValue: "", removeWhiteSpace: false, maxLength: maxLength)
    {

    }
  }

  /// <summary>
  /// A rule variant. All three constructors set AttributeType to Rule and AllowSourceOfTruthChange
  /// to false.
  /// </summary>
  public class RuleMappable : Mappable
  {
    /// <summary>
    /// Because of its optional parameters, C# picks this overload only when a call names
    /// removeWhiteSpace or maxLength. A call with eight positional arguments binds to the next
    /// overload, and one with nine binds to the third, since candidates that need no default-filled
    /// parameters win the tie.
    /// </summary>
    public RuleMappable(int processingOrder, ExpressionResultTypes expressionResultType, bool required, string defaultExpression, bool applyOnInsert, bool applyOnUpdate, bool isMultiValue, bool applyEmptyExpressionResult, string emptyExpressionDefaultValue = "", bool removeWhiteSpace = false, int maxLength = 0) : base(processingOrder: processingOrder, attributeType: AttributeTypes.Rule, expressionResultType: expressionResultType, allowSourceOfTruthChange: false, required: required, defaultExpression: defaultExpression, applyOnInsert: applyOnInsert, applyOnUpdate: applyOnUpdate, isMultiValue: isMultiValue, applyEmptyExpressionResult: applyEmptyExpressionResult, emptyExpressionDefaultValue: emptyExpressionDefaultValue, removeWhiteSpace: false, maxLength: 0)
    {

    }

    public RuleMappable(int processingOrder, ExpressionResultTypes expressionResultType, bool required, string defaultExpression, bool applyOnInsert, bool applyOnUpdate, bool isMultiValue, bool applyEmptyExpressionResult) : base(processingOrder: processingOrder, attributeType: AttributeTypes.Rule, expressionResultType: expressionResultType, allowSourceOfTruthChange: false, required: required, defaultExpression: defaultExpression, applyOnInsert: applyOnInsert, applyOnUpdate: applyOnUpdate, isMultiValue: isMultiValue, applyEmptyExpressionResult: applyEmptyExpressionResult, emptyExpressionDefaultValue: "", removeWhiteSpace: false, maxLength: 0)
    {

    }

    public RuleMappable(int processingOrder, ExpressionResultTypes expressionResultType, bool required, string defaultExpression, bool applyOnInsert, bool applyOnUpdate, bool isMultiValue, bool applyEmptyExpressionResult, string emptyExpressionDefaultValue) : base(processingOrder: processingOrder, attributeType: AttributeTypes.Rule, expressionResultType: expressionResultType, allowSourceOfTruthChange: false, required: required, defaultExpression: defaultExpression, applyOnInsert: applyOnInsert, applyOnUpdate: applyOnUpdate, isMultiValue: isMultiValue, applyEmptyExpressionResult: applyEmptyExpressionResult, emptyExpressionDefaultValue: emptyExpressionDefaultValue, removeWhiteSpace: false, maxLength: 0)
    {

    }
  }


  /// <summary>
  /// A rule that also sets IsProvisioningRule. Its eight-argument constructor binds to the
  /// eight-parameter RuleMappable overload, and its nine-argument one binds to the nine-parameter
  /// overload.
  /// </summary>
  public class ProvisioningRuleMappable : RuleMappable
  {
    public ProvisioningRuleMappable(int processingOrder, ExpressionResultTypes expressionResultType, bool required, string defaultExpression, bool applyOnInsert, bool applyOnUpdate, bool isMultiValue, bool applyEmptyExpressionResult) : base(processingOrder: processingOrder, expressionResultType: expressionResultType, required: required, defaultExpression: defaultExpression, applyOnInsert: applyOnInsert, applyOnUpdate: applyOnUpdate, isMultiValue: isMultiValue, applyEmptyExpressionResult: applyEmptyExpressionResult)
    {
      // This runs after the whole base chain has finished, so the true value is not overwritten by
      // anything in Mappable's constructor.
      IsProvisioningRule = true;
    }

    public ProvisioningRuleMappable(int processingOrder, ExpressionResultTypes expressionResultType, bool required, string defaultExpression, bool applyOnInsert, bool applyOnUpdate, bool isMultiValue, bool applyEmptyExpressionResult, string emptyExpressionDefaultValue) : base(processingOrder: processingOrder, expressionResultType: expressionResultType, required: required, defaultExpression: defaultExpression, applyOnInsert: applyOnInsert, applyOnUpdate: applyOnUpdate, isMultiValue: isMultiValue, applyEmptyExpressionResult: applyEmptyExpressionResult, emptyExpressionDefaultValue: emptyExpressionDefaultValue)
    {
      IsProvisioningRule = true;
    }
  }

  /// <summary>
  /// A rule with ProcessingOrder always 100 and every required, insert, update, multi-value and
  /// empty-result flag off. Only the result type and the default expression vary per use.
  /// </summary>
  public class OnEventRuleMappable : Mappable
  {
    public OnEventRuleMappable(ExpressionResultTypes expressionResultType, string defaultExpression) : base(processingOrder: 100, attributeType: AttributeTypes.Rule, expressionResultType: expressionResultType, allowSourceOfTruthChange: false, required: false, defaultExpression: defaultExpression, applyOnInsert: false, applyOnUpdate: false, isMultiValue: false, applyEmptyExpressionResult: false, emptyExpressionDefaultValue: "", removeWhiteSpace: false, maxLength: 0)
    {

    }
  }


  /// <summary>
  /// A field variant. Every constructor sets AttributeType to Field, and the overloads are told
  /// apart by argument count and by the types at the tenth and third positions.
  /// </summary>
  public class FieldMappable : Mappable
  {
    /// <summary>
    /// This is the nine-argument form. A call with exactly these arguments binds here rather than
    /// to the optional-parameter overload below, as ContainerFieldMappable's base call does, which
    /// leaves EmptyExpressionDefaultValue as an empty string.
    /// </summary>
    public FieldMappable(int processingOrder, ExpressionResultTypes expressionResultType, bool allowSourceOfTruthChange, bool required, string defaultExpression, bool applyOnInsert, bool applyOnUpdate, bool isMultiValue, bool applyEmptyExpressionResult) : base(processingOrder: processingOrder, attributeType: AttributeTypes.Field, expressionResultType: expressionResultType, allowSourceOfTruthChange: allowSourceOfTruthChange, required: required, defaultExpression: defaultExpression, applyOnInsert: applyOnInsert, applyOnUpdate: applyOnUpdate, isMultiValue: isMultiValue, applyEmptyExpressionResult: applyEmptyExpressionResult, emptyExpressionDefaultValue: "", removeWhiteSpace: false, maxLength: 0)
    {
    }

    /// <summary>
    /// An int tenth argument binds here as maxLength, while a string tenth argument binds to the
    /// next overload. This form passes null, not an empty string, as EmptyExpressionDefaultValue.
    /// </summary>
    public FieldMappable(int processingOrder, ExpressionResultTypes expressionResultType, bool allowSourceOfTruthChange, bool required, string defaultExpression, bool applyOnInsert, bool applyOnUpdate, bool isMultiValue, bool applyEmptyExpressionResult, int maxLength) : base(processingOrder: processingOrder, attributeType: AttributeTypes.Field, expressionResultType: expressionResultType, allowSourceOfTruthChange: allowSourceOfTruthChange, required: required, defaultExpression: defaultExpression, applyOnInsert: applyOnInsert, applyOnUpdate: applyOnUpdate, isMultiValue: isMultiValue, applyEmptyExpressionResult: applyEmptyExpressionResult, emptyExpressionDefaultValue: null, removeWhiteSpace: false, maxLength: maxLength)
    {
    }
    /// <summary>
    /// Reached when a string tenth argument is given, or when a call names one of the trailing
    /// optional parameters.
    /// </summary>
    public FieldMappable(int processingOrder, ExpressionResultTypes expressionResultType, bool allowSourceOfTruthChange, bool required, string defaultExpression, bool applyOnInsert, bool applyOnUpdate, bool isMultiValue, bool applyEmptyExpressionResult, string emptyExpressionDefaultValue = "", bool removeWhiteSpace = false, int maxLength = 0) : base(processingOrder: processingOrder, attributeType: AttributeTypes.Field, expressionResultType: expressionResultType, allowSourceOfTruthChange: allowSourceOfTruthChange, required: required, defaultExpression: defaultExpression, applyOnInsert: applyOnInsert, applyOnUpdate: applyOnUpdate, isMultiValue: isMultiValue, applyEmptyExpressionResult: applyEmptyExpressionResult, emptyExpressionDefaultValue: emptyExpressionDefaultValue, removeWhiteSpace: false, maxLength: 0)
    {

    }
    /// <summary>
    /// Named-argument form used by the Entra user properties. attachCollection, isObject,
    /// canDrillFromSrc and isList are accepted but not stored.
    /// </summary>
    public FieldMappable(int processingOrder, ExpressionResultTypes expressionResultType, string defaultExpression, bool isMultiValue, bool attachCollection, bool applyOnInsert, bool applyOnUpdate, bool isObject, bool canDrillFromSrc) : base(processingOrder: processingOrder, attributeType: AttributeTypes.Field, expressionResultType: expressionResultType, allowSourceOfTruthChange: false, required: false, defaultExpression: defaultExpression, applyOnInsert: applyOnInsert, applyOnUpdate: applyOnUpdate, isMultiValue: isMultiValue, applyEmptyExpressionResult: true)
    {
    }
  }

  /// <summary>
  /// Carries the same settings as FieldMappable but is tagged AttributeTypes.FieldLogic. The
  /// constructor parameter called mappingType supplies ExpressionResultType.
  /// </summary>
  public class LogicFieldMappable : Mappable
  {
    /// <summary>
    /// Named-argument form used by the Entra user properties. attachCollection, isObject,
    /// canDrillFromSrc and isList are accepted but not stored.
    /// </summary>
    public LogicFieldMappable(int processingOrder, ExpressionResultTypes mappingType, string defaultExpression, bool isMultiValue, bool attachCollection, bool applyOnInsert, bool applyOnUpdate, bool isObject, bool canDrillFromSrc, bool isList = false) : base(processingOrder: processingOrder, attributeType: AttributeTypes.FieldLogic, expressionResultType: mappingType, allowSourceOfTruthChange: false, required: false, defaultExpression: defaultExpression, applyOnInsert: applyOnInsert, applyOnUpdate: applyOnUpdate, isMultiValue: isMultiValue, applyEmptyExpressionResult: true)
    {
    }

    /// <summary>
    /// The third argument separates this overload from the named-argument one above. A bool binds
    /// here as allowSourceOfTruthChange, while a string binds above as defaultExpression.
    /// </summary>
    public LogicFieldMappable(int processingOrder, ExpressionResultTypes mappingType, bool allowSourceOfTruthChange, bool required, string defaultExpression, bool applyOnInsert, bool applyOnUpdate, bool isMultiValue, bool applyEmptyExpressionResult, string emptyExpressionDefaultValue = "", bool removeWhiteSpace = false, int maxLength = 0) : base(processingOrder: processingOrder, attributeType: AttributeTypes.FieldLogic, expressionResultType: mappingType, allowSourceOfTruthChange: allowSourceOfTruthChange, required: required, defaultExpression: defaultExpression, applyOnInsert: applyOnInsert, applyOnUpdate: applyOnUpdate, isMultiValue: isMultiValue, applyEmptyExpressionResult: applyEmptyExpressionResult, emptyExpressionDefaultValue: emptyExpressionDefaultValue, removeWhiteSpace: false, maxLength: 0)
    {

    }
  }

  /// <summary>
  /// A field with ProcessingOrder 999, a StringResult type and an empty default expression. It
  /// applies on both insert and update and passes empty results through.
  /// </summary>
  public class ContainerFieldMappable : FieldMappable
  {
    public ContainerFieldMappable() : base(processingOrder: 999, expressionResultType: ExpressionResultTypes.StringResult, allowSourceOfTruthChange: false, required: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isMultiValue: false, applyEmptyExpressionResult: true)
    {
      // This flag is set only after the base FieldMappable constructor returns, because no base
      // constructor takes it.
      IsContainerField = true;
    }
  }

  /// <summary>
  /// A group mapping with ProcessingOrder always 999 and AttributeType Group. The caller supplies
  /// the result type and the flags.
  /// </summary>
  public class GroupMappable : Mappable
  {
    public GroupMappable(ExpressionResultTypes mappingType, bool allowSourceOfTruthChange, bool required, string defaultExpression, bool applyOnInsert, bool applyOnUpdate, bool isMultiValue, bool applyEmptyExpressionResult, string emptyExpressionDefaultValue = "", bool removeWhiteSpace = false, int maxLength = 0) : base(processingOrder: 999, attributeType: AttributeTypes.Group, expressionResultType: mappingType, allowSourceOfTruthChange: allowSourceOfTruthChange, required: required, defaultExpression: defaultExpression, applyOnInsert: applyOnInsert, applyOnUpdate: applyOnUpdate, isMultiValue: isMultiValue, applyEmptyExpressionResult: applyEmptyExpressionResult, emptyExpressionDefaultValue: "", removeWhiteSpace: false, maxLength: 0)
    {
    }
  }

  /// <summary>
  /// A group mapping whose result type is always BoolResult, with ProcessingOrder always 1,
  /// single-valued and ApplyEmptyExpressionResult off. It shares AttributeTypes.Group with
  /// GroupMappable and differs from it only in these preset values and its shorter parameter list.
  /// </summary>
  public class LogicGroupMappable : Mappable
  {
    public LogicGroupMappable(bool required, string defaultExpression, bool applyOnInsert, bool applyOnUpdate, string emptyExpressionDefaultValue = "") : base(processingOrder: 1, attributeType: AttributeTypes.Group, expressionResultType: ExpressionResultTypes.BoolResult, allowSourceOfTruthChange: false, required: required, defaultExpression: defaultExpression, applyOnInsert: applyOnInsert, applyOnUpdate: applyOnUpdate, isMultiValue: false, applyEmptyExpressionResult: false, emptyExpressionDefaultValue: emptyExpressionDefaultValue, removeWhiteSpace: false, maxLength: 0)
    {
    }
  }

}
