/*
 * Describes one animated member: a Component type name, a dotted path to a float field or
 * property, and the AnimationCurve that drives it. The constructor resolves the path by reflection
 * up front, one segment per nested type, and rejects paths that don't resolve or that end in a
 * non-float. The adapter structs wrap a resolved field or property. CurveAnimUtil's extension
 * methods read and write members by name on live objects, which CurveAnimator relies on when
 * sampling.
 */
using UnityEngine;
using System;
using System.Reflection;

[Serializable]
public class CurveField
{
    /// <summary>
    /// Display label of the form ComponentType::memberName, for example Transform::localPosition.x,
    /// built in the constructor.
    /// </summary>
    [SerializeField]
    private string mCaption;
    
    [SerializeField]
    private string mComponentType;
    /// <summary>
    /// Only the type's short Name is kept, and CurveAnimator passes it to GetComponent(string).
    /// </summary>
    public string ComponentType 
    {
        get { return mComponentType; }
        private set { mComponentType = value; } 
    }
    
    [SerializeField]
    private string[] mPropertyPath;
    /// <summary>
    /// Segments of the dotted path. Each segment before the last names a nested field or property,
    /// and the last names the float member.
    /// </summary>
    public string[] PropertyPath
    {
        get { return mPropertyPath; }
        private set { mPropertyPath = value; } 
    }
    
    [SerializeField]
    private AnimationCurve mCurve;
    public AnimationCurve Curve
    {
        get { return mCurve; }
        private set { mCurve = value; } 
    }
    
    private static readonly char[] SEPARATOR = new char[]{'.'};

    public CurveField() { }
    
    public CurveField(Type componentType, string memberName, AnimationCurve curve)
    {
        if (componentType == null)
        {
            throw new ArgumentNullException("componentType");	
        }
        if (memberName == null)
        {
            throw new ArgumentNullException("memberName");
        }
        // IsSubclassOf is false for the type itself, so typeof(Component) is rejected along with
        // types that are not components.
        if (!componentType.IsSubclassOf(typeof(Component)))
        {
            throw new ArgumentException("'" + componentType.Name + "' must inherit from 'Component'", "componentType");
        }
        
        // For example, "localPosition.x" becomes ["localPosition", "x"]. On Transform this
        // resolves to a float field, which passes the type check below.
        string[] members = memberName.Split(SEPARATOR);
        IMemberAdapter member = GetFieldOrPropertyAtPath(componentType, members);
        if (member == null)
        {
            throw new ArgumentException("No field or property by the name of '" + memberName + "' found on " + componentType.Name);
        }
        if (!member.Type.Equals(typeof(float)))
        {
            throw new ArgumentException("Field or property '" + memberName + "' must be float-typed");
        }
        
        ComponentType = componentType.Name;
        PropertyPath = members;
        Curve = curve; 
        
        mCaption = ComponentType + "::" + memberName;
    }

    /// <summary>
    /// Public fields are tried before public properties, so a field wins when both share a name.
    /// The out parameter type receives the member's declared type for the next path step.
    /// </summary>
    private static MemberInfo GetFieldOrProperty(Type declaringType, string memberName, out Type type)
    {
        MemberInfo info = null;
        
        FieldInfo field = declaringType.GetField(memberName);
        info = field;
        if (field != null)
        {
            type = ((FieldInfo)info).FieldType;
            return info;
        }
        
        PropertyInfo prop = declaringType.GetProperty(memberName);
        info = prop;
        if (prop != null)
        {
            type = ((PropertyInfo)info).PropertyType;
            return info;
        }
        
        type = null;
        return null;
    }
    
    /// <summary>
    /// Each segment is looked up on the type of the previous member. A missing later segment throws
    /// here, while a missing sole segment returns null so the constructor can report it by name.
    /// </summary>
    private static IMemberAdapter GetFieldOrPropertyAtPath(Type componentType, string[] members)
    {
        if (members.Length == 0)
        {
            throw new ArgumentException("Member path must be non-empty");
        }
        
        Type type;
        MemberInfo info = GetFieldOrProperty(componentType, members[0], out type);
        for (int i = 1; i < members.Length; ++i)
        {
            info = GetFieldOrProperty(type, members[i], out type);
            if (info == null)
            {
                throw new ArgumentException("Property path must contain fields and properties only");
            }
        }
        if (info == null)
        {
            return null;
        }
        
        if (info is FieldInfo)
        {
            return new FieldAdapter((FieldInfo)info);
        }
        else if (info is PropertyInfo)
        {
            // PropertyAdapter throws for a read-only property, so a path ending in one fails
            // construction. Earlier segments are not checked for writability.
            return new PropertyAdapter((PropertyInfo)info);
        }
        else
        {
            throw new ArgumentException("Property path does not lead toward a property");
        }
    }
}

/// <summary>
/// Both adapter structs expose a resolved member through IMemberAdapter, so callers need not branch
/// on field versus property.
/// </summary>
public struct FieldAdapter : IMemberAdapter
{
    private FieldInfo mInfo;
    public FieldAdapter(FieldInfo info) 
    {
        if (info == null)
        {
            throw new ArgumentNullException("info");
        }
        mInfo = info;
    }
    
    public Type Type
    {
        get { return mInfo.FieldType; }
    }

    public MemberInfo MemberInfo
    {
        get { return mInfo; }
    }

    public object GetValue(object obj)
    {
        return mInfo.GetValue(obj);
    }

    public void SetValue(object obj, object value)
    {
        mInfo.SetValue(obj, value);
    }
}

public struct PropertyAdapter : IMemberAdapter
{
    private PropertyInfo mInfo;
    public PropertyAdapter(PropertyInfo info) 
    {
        if (info == null)
        {
            throw new ArgumentNullException("info");
        }
        if (!info.CanWrite)
        {
            throw new ArgumentException("Property must be writeable", "info");
        }
        mInfo = info;
    }
    
    public Type Type
    {
        get { return mInfo.PropertyType; }
    }

    public MemberInfo MemberInfo
    {
        get { return mInfo; }
    }

    public object GetValue(object obj)
    {
        // The null index argument limits this to non-indexed properties.
        return mInfo.GetValue(obj, null);
    }

    public void SetValue(object obj, object value)
    {
        mInfo.SetValue(obj, value, null);
    }
}

public static class CurveAnimUtil
{
    /// <summary>
    /// Looks up the member on the runtime type of obj, field first and then property. It returns
    /// null when neither exists, the same result as a member holding null. A null obj throws
    /// NullReferenceException from GetType.
    /// </summary>
    public static object GetValue(this object obj, string memberName)
    {
        Type type = obj.GetType();
        
        FieldInfo field = type.GetField(memberName);
        if (field != null)
        {
            return field.GetValue(obj);
        }
        
        PropertyInfo prop = type.GetProperty(memberName);
        if (prop != null)
        {
            return prop.GetValue(obj, null);
        }
        
        return null;
    }

    /// <summary>
    /// Uses the same lookup as GetValue, and the bool reports whether a member was found. On a
    /// boxed struct this changes only the box, which is why CurveAnimator writes boxes back to
    /// their parents.
    /// </summary>
    public static bool SetValue(this object obj, string memberName, object value)
    {
        Type type = obj.GetType();
        
        FieldInfo field = type.GetField(memberName);
        if (field != null)
        {
            field.SetValue(obj, value);
            return true;
        }
        
        PropertyInfo prop = type.GetProperty(memberName);
        if (prop != null)
        {
            prop.SetValue(obj, value, null);
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Uses the same field-or-property dispatch as the path resolver; methods, events and other
    /// member kinds throw.
    /// </summary>
    public static IMemberAdapter CreateFrom(MemberInfo info)
    {
        if (info is FieldInfo)
        {
            return new FieldAdapter((FieldInfo)info);
        }
        else if (info is PropertyInfo)
        {
            return new PropertyAdapter((PropertyInfo)info);
        }
        throw new ArgumentException("Member must be field or property", "info");
    }
}
