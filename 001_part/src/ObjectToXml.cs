/*
 * Renders an object graph as an XML-like string by reading public fields and properties through
 * reflection and joining tags by hand. GetObjXml resets the lookup of scalar types and the
 * per-thread ancestor list, and then _GetObjXml writes the root element and hands the body to
 * _ObjForeach. _ObjForeach sorts each member value by kind. It writes the value as text, sends it
 * to _ObjGenericType for sequences or _ObjHashtable for Hashtable, or calls itself again for other
 * objects. _ObjGenericType also calls back into _ObjForeach for non-scalar items. Each helper
 * takes the text built so far and returns it extended, so output order follows member order and
 * enumeration order.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Xml;

namespace ObjectToXml
{
    /// <summary>
    /// 将对象转换为XML
    /// </summary>
    public class ObjectToXml
    {
        #region 功能代码

        /// <summary>
        /// Exact runtime types that _IsStandardType treats as scalar. The list starts empty and is
        /// replaced by GetObjXml on each call, and unlike _Parents it is a single list shared by
        /// all threads.
        /// </summary>
        static ArrayList _StandardTypes = new ArrayList();

        //正在展开的对象链，用于截断循环引用
        [ThreadStatic]
        static ArrayList _Parents;

        #region 对外接口
        /// <summary>
        /// Both statics must be set before any helper runs. With _StandardTypes empty, every value
        /// would be expanded as an object. On a new thread _Parents is null until it is assigned
        /// here. A null argument throws in _GetObjXml when it calls GetType.
        /// </summary>
        public static string GetObjXml(Object _Obj)
        {
            //标准变量值
            _StandardTypes = _SetStandardTypes();
            // A new empty list lets the first _ObjForeach call see Count == 0 and read static
            // members as well as instance members.
            _Parents = new ArrayList();

            return _GetObjXml(_Obj);
        }
        #endregion

        #region 总代码

        /// <summary>
        /// 获取对象XML
        /// </summary>
        /// <param name="_Obj">对象</param>
        /// <returns></returns>
        private static string _GetObjXml(Object _Obj)
        {
            //根据是否是System.Runtime.Type 这个类型进行不同的转换
            if (_Obj.GetType().ToString().Contains("System.Runtime"))
            {
                // A Type argument has a runtime type name such as System.RuntimeType, which
                // contains the checked text. The root is named after the type the argument
                // describes, not after RuntimeType. _ObjForeach then reads that type's members
                // with the Type object as target, so static members resolve, while reading
                // instance members throws and the catch drops them.
                return "<" + XmlConvert.EncodeName(((Type)_Obj).Name) + ">" +

                //解析Object的字段成变量
                //最终将所有字段放在变量_Info中，包括子字段
                _ObjForeach(_Obj, "") +

                "</" + XmlConvert.EncodeName(((Type)_Obj).Name) + ">";
            }
            else
            {
                // Any other object is named after its own runtime type. EncodeName escapes
                // characters a tag cannot hold, so List`1 becomes List_x0060_1.
                return "<" + XmlConvert.EncodeName(_Obj.GetType().Name) + ">" +

                //解析Object的字段成变量
                //最终将所有字段放在变量_Info中，包括子字段
                _ObjForeach(_Obj, "") +

                "</" + XmlConvert.EncodeName(_Obj.GetType().Name) + ">";
            }
        }

        /// <summary>
        /// 枚举Object字段成_Info串
        /// </summary>
        /// <param name="_Obj">要枚举的对象</param>
        /// <param name="_Info">枚举后的串</param>
        /// <returns></returns>
        private static string _ObjForeach(Object _Obj, string _Info)
        {
            // Appends one element per public field or property of _Obj to _Info and returns the
            // extended text. Methods, events and constructors from GetMembers match neither branch
            // and add nothing.
            Type type = null;
            //对象是否是System.Type类型。若是其字段需要用不同方式获得
            if (_Obj.GetType().ToString().Contains("System.Runtime"))
            {
                type = (Type)_Obj;
            }
            else
            {
                type = _Obj.GetType();
            }

            //对象已在展开链中（循环引用）则不再展开
            foreach (Object _Parent in _Parents)
                if (ReferenceEquals(_Parent, _Obj))
                    return _Info;
            //嵌套的对象只取实例成员，其静态成员（如Guid.Empty）会无限展开
            MemberInfo[] memberInfos = _Parents.Count == 0 ? type.GetMembers() : type.GetMembers(BindingFlags.Public | BindingFlags.Instance);
            // Pushing before the loop means any member that refers back to _Obj hits the reference
            // check above and renders as an empty element. A boxed value type is a new object on
            // each read, so the check only stops cycles through reference types.
            _Parents.Add(_Obj);
            for (int i = 0; i < memberInfos.Length; i++)
            {
                MemberInfo member = memberInfos[i];
                //成员出错时整体去掉，不留下未闭合的标签
                string _InfoBefore = _Info;
                // Field branches are tried in order: null, scalar, generic enumerable, array,
                // enum, Hashtable, ArrayList, then nested object. An int[] reports IsGenericType
                // as false, so it falls past the first sequence test to IsArray. Each test reads
                // the field again.
                if (member.MemberType == MemberTypes.Field)
                {
                    FieldInfo _FieldInfo = (FieldInfo)member;
                    try
                    {
                        //值为null时写空元素
                        if (_FieldInfo.GetValue(_Obj) == null)
                        {
                            // A null value has no runtime type, so no type attribute is written.
                            _Info = _Info + "<" + member.Name + " />\r\n";
                        }
                        else
                        //按不同类型进行不同的处理
                        if (_IsStandardType(_FieldInfo.GetValue(_Obj)))
                        {
                            // A scalar becomes escaped ToString text, so an int field Count = 5
                            // gives <Count type="Int32">5</Count>. ToString follows the current
                            // culture, so DateTime and floating-point text can differ between
                            // machines.
                            _Info = _Info + "<" + member.Name + " type=\"" +
                                _FieldInfo.GetValue(_Obj).GetType().Name +
                                "\">" +
                                _StrToXml((_FieldInfo.GetValue(_Obj)).ToString()) +
                                "</" + member.Name + ">\r\n";
                        }
                        else
                            if (_FieldInfo.GetValue(_Obj).GetType().IsGenericType && _FieldInfo.GetValue(_Obj) is IEnumerable)
                            {
                                _Info = _Info + "<" + member.Name + " type=\"" +
                                    _FieldInfo.GetValue(_Obj).GetType().Name +
                                    "\" >\r\n";
                                // Generic enumerables become item elements. For a Dictionary<K,V>,
                                // each KeyValuePair is not scalar, so _ObjGenericType expands it
                                // into its Key and Value properties.
                                _Info = _ObjGenericType(_FieldInfo.GetValue(_Obj), _Info) + "\r\n";
                                _Info = _Info + "</" + member.Name + ">\r\n";

                            }
                            else
                                if (_FieldInfo.GetValue(_Obj).GetType().IsArray)
                                {
                                    _Info = _Info + "<" + member.Name + " type=\"" +
                                        _FieldInfo.GetValue(_Obj).GetType().Name +
                                        "\" >\r\n";
                                    _Info = _ObjGenericType(_FieldInfo.GetValue(_Obj), _Info) + "\r\n";
                                    _Info = _Info + "</" + member.Name + ">\r\n";

                                }
                                else
                                    if (_FieldInfo.GetValue(_Obj).GetType().IsEnum)
                    {
                        _Info = _Info + "<" + member.Name + " type=\"" +
                             _FieldInfo.GetValue(_Obj).GetType().Name +
                             "\">" +
                             _StrToXml((_FieldInfo.GetValue(_Obj)).ToString()) +
                             "</" + member.Name + ">\r\n";
                    }
                    else
                        if (_FieldInfo.GetValue(_Obj).GetType() == typeof(Hashtable))
                        {
                            _Info = _Info + "<" + _FieldInfo.Name + " type=\"" +
                                _FieldInfo.GetValue(_Obj).GetType().Name +
                                "\" >\r\n";
                            // Hashtable values are written with ToString only, not expanded, so a
                            // complex value shows whatever its ToString returns.
                            _Info = _ObjHashtable(_FieldInfo.GetValue(_Obj), _Info) + "\r\n";
                            _Info = _Info + "</" + member.Name + ">\r\n";

                        }
                        else
                            if (_FieldInfo.GetValue(_Obj).GetType() == typeof(ArrayList))
                            {
                                _Info = _Info + "<" + member.Name + " type=\"" +
                                    _FieldInfo.GetValue(_Obj).GetType().Name +
                                    "\" >\r\n";
                                // ArrayList is neither generic nor an array, so it needs its own
                                // test. Unlike the other sequence branches, no extra line break
                                // follows its items.
                                _Info = _ObjGenericType(_FieldInfo.GetValue(_Obj), _Info);
                                _Info = _Info + "</" + member.Name + ">\r\n";

                            }
                            else
                            {
                                // Any other object, including non-generic collections besides
                                // Hashtable and ArrayList, is expanded member by member inside
                                // this element. If the object is already an ancestor, the element
                                // stays empty.
                                _Info = _Info + "<" + member.Name + " type=\"" +
                                    _FieldInfo.GetValue(_Obj).GetType().Name +
                                    "\" >\r\n";
                                //迭代调用此函数
                                _Info = _ObjForeach(_FieldInfo.GetValue(_Obj), _Info);
                                _Info = _Info + "</" + member.Name + ">\r\n";
                            }
                    }
                    catch { _Info = _InfoBefore; }
                }
                else
                    if (member.MemberType == MemberTypes.Property)
                    {
                        // Each use of the value calls the getter again, so one property can run
                        // its getter several times. Some properties fail and are dropped by the
                        // catch: GetProperty throws on overloaded names, a property with no public
                        // getter gives a null MethodInfo, and an indexer throws when invoked
                        // without arguments.
                        try
                        {
                            //从属性获取值
                            MethodInfo _MethodInfo = type.GetProperty(member.Name).GetGetMethod();
                            //值为null时写空元素
                            if (_MethodInfo.Invoke(_Obj, null) == null)
                            {
                                _Info = _Info + "<" + member.Name + " />\r\n";
                            }
                            else
                            //转换为变量
                            if (!_IsStandardType(_MethodInfo.Invoke(_Obj, null)))
                            {
                                //如果是泛型
                                if (_MethodInfo.Invoke(_Obj, null).GetType().IsGenericType && _MethodInfo.Invoke(_Obj, null) is IEnumerable)
                                {
                                    _Info = _Info + "<" + member.Name + " type=\"" +
                                        _MethodInfo.Invoke(_Obj, null).GetType().Name +
                                        "\" >\r\n";
                                    _Info = _ObjGenericType(_MethodInfo.Invoke(_Obj, null), _Info) + "\r\n";
                                    _Info = _Info + "</" + member.Name + ">\r\n";

                                }
                                else
                                //如果是数组
                                    if (_MethodInfo.Invoke(_Obj, null).GetType().IsArray)
                                    {
                                        _Info = _Info + "<" + member.Name + " type=\"" +
                                            _MethodInfo.Invoke(_Obj, null).GetType().Name +
                                            "\" >\r\n";
                                        _Info = _ObjGenericType(_MethodInfo.Invoke(_Obj, null), _Info) + "\r\n";
                                        _Info = _Info + "</" + member.Name + ">\r\n";

                                    }
                                    else
                                    if (_MethodInfo.Invoke(_Obj, null).GetType().IsEnum)
                                    {
                                        _Info = _Info + "<" + member.Name + " type=\"" +
                                             _MethodInfo.Invoke(_Obj, null).GetType().Name +
                                             "\">" +
                                             _StrToXml((_MethodInfo.Invoke(_Obj, null)).ToString()) +
                                             "</" + member.Name + ">\r\n";
                                    }
                                    else
                                        if (_MethodInfo.Invoke(_Obj, null).GetType() == typeof(Hashtable))
                                    {
                                        _Info = _Info + "<" + member.Name + " type=\"" +
                                            _MethodInfo.Invoke(_Obj, null).GetType().Name +
                                            "\" >\r\n";
                                        _Info = _ObjHashtable(_MethodInfo.Invoke(_Obj, null), _Info) + "\r\n";
                                        _Info = _Info + "</" + member.Name + ">\r\n";

                                    }
                                    else
                                        if (_MethodInfo.Invoke(_Obj, null).GetType() == typeof(ArrayList))
                                        {
                                            _Info = _Info + "<" + member.Name + " type=\"" +
                                                _MethodInfo.Invoke(_Obj, null).GetType().Name +
                                                "\" >\r\n";
                                            _Info = _ObjGenericType(_MethodInfo.Invoke(_Obj, null), _Info);
                                            _Info = _Info + "</" + member.Name + ">\r\n";

                                        }
                                        else
                                        {
                                            _Info = _Info + "<" + member.Name + " type=\"" +
                                                _MethodInfo.Invoke(_Obj, null).GetType().Name +
                                                "\" >\r\n";
                                            //迭代调用此函数
                                            _Info = _ObjForeach(_MethodInfo.Invoke(_Obj, null), _Info);
                                            _Info = _Info + "</" + member.Name + ">\r\n";
                                        }
                            }
                            else
                            {
                                // Scalar property values land here and produce the same shape as
                                // the scalar field branch. The property branch tests non-scalar
                                // first, the reverse of the field order.
                                _Info = _Info + "<" + member.Name + " type=\"" +
                                             _MethodInfo.Invoke(_Obj, null).GetType().Name +
                                             "\">" +
                                             _StrToXml((_MethodInfo.Invoke(_Obj, null)).ToString()) +
                                             "</" + member.Name + ">\r\n";
                            }
                        }
                        catch { _Info = _InfoBefore; }
                    }
            }
            // Pops the entry pushed above, so only the current ancestor chain blocks expansion. An
            // object reached through two different siblings is written out in full both times.
            _Parents.RemoveAt(_Parents.Count - 1);


            return _Info;
        }

        /// <summary>
        /// 解析泛型类型
        /// </summary>
        /// <param name="_Obj"></param>
        /// <param name="_Info"></param>
        /// <returns></returns>
        private static string _ObjGenericType(Object _Obj, string _Info)
        {
            // Enumerates any IEnumerable, including arrays and ArrayList, and appends one item per
            // element in enumeration order. For example, List<int> {1, 2} adds
            // <item>\r\n<Int32>1</Int32>\r\n</item>\r\n and then the same with 2. An empty
            // sequence adds nothing, leaving the caller's tags around a blank line.
            foreach (Object obj in (IEnumerable)_Obj)
            {
                if (obj == null)
                {
                    // A null element still gets an empty item, which keeps element positions
                    // countable.
                    _Info += "<item>\r\n</item>\r\n";
                }
                else
                if (_IsStandardType(obj))
                {
                    _Info += "<item>\r\n";
                    _Info = _Info + "<" + obj.GetType().Name +
                                ">" + _StrToXml(obj.ToString()) +
                                "</" + obj.GetType().Name + ">\r\n";
                    _Info += "</item>\r\n";
                }
                else
                {
                    _Info += "<item>\r\n";
                    // Non-scalar elements get no wrapping type element, so their members go
                    // straight inside item. Because _Parents is non-empty here, only instance
                    // members are read. An inner collection such as a List<int> element is
                    // reflected as an object, so its Count and Capacity appear rather than its
                    // items.
                    _Info = _ObjForeach(obj, _Info) + "\r\n";
                    _Info += "</item>\r\n";
                }
            }
            return _Info;
        }

        /// <summary>
        /// 解析Hashtable类型
        /// </summary>
        /// <param name="_Obj"></param>
        /// <param name="_Info"></param>
        /// <returns></returns>
        private static string _ObjHashtable(Object _Obj, string _Info)
        {
            // Writes one item per key, in the Hashtable's own enumeration order. The key and value
            // appear as escaped ToString text with their runtime type names, and neither side is
            // expanded further.
            foreach (Object obj in ((Hashtable)_Obj).Keys)
            {
                _Info += "<item>\r\n";
                _Info = _Info + "<key type=\"" + obj.GetType().Name
                    + "\">" + _StrToXml(obj.ToString()) + "</key>\r\n";
                // A null value becomes an empty values element without a type attribute.
                if (((Hashtable)_Obj)[obj] == null)
                    _Info = _Info + "<values />\r\n";
                else
                _Info = _Info + "<values type=\"" + ((Hashtable)_Obj)[obj].GetType().Name +
                    "\">" + _StrToXml(((Hashtable)_Obj)[obj].ToString()) + "</values>\r\n";
                _Info += "</item>\r\n";
            }
            return _Info;
        }


        /// <summary>
        /// 解析Enum类型
        /// </summary>
        /// <param name="_Obj"></param>
        /// <param name="_Info"></param>
        /// <returns></returns>
        private static string _ObjEnum(Object _Obj, string _Info)
        {
            // Lists the declared names of _Obj's enum type and reuses _ObjGenericType, so each
            // name becomes an item holding a String element. For an enum with names A and B, the
            // result is two items, <String>A</String> and <String>B</String>, whatever value _Obj
            // holds.
            String[] s = Enum.GetNames(_Obj.GetType());

            return _ObjGenericType(s, _Info);
        }

        /// <summary>
        /// 判断是标准变量类型的实例
        /// </summary>
        /// <param name="_object"></param>
        /// <returns></returns>
        private static bool _IsStandardType(object _object)
        {
            // Compares exact runtime types, so a subclass or an enum never counts as scalar. The
            // list is whatever GetObjXml last stored. A null argument throws here, which is why
            // every caller tests for null first.
            for (int i = 0; i < _StandardTypes.Count; i++)
            {
                if (_object.GetType() == (Type)_StandardTypes[i])
                    return true;
            }
            return false;
        }


        /// <summary>
        /// 将&lt;&gt;转换为xml格式
        /// </summary>
        /// <param name="str">原字符串</param>
        /// <returns></returns>
        private static string _StrToXml(string str)
        {
            //& &amp; 
            //< &lt;  
            //> &gt;  
            //' &apos;  
            //" &quot;  

            str = str.Replace("&", "&amp;");
            // The ampersand replacement must run first. Done later, the & in each &lt; inserted
            // here would turn into &amp;lt;. For example, a<b & c becomes a&lt;b &amp; c.
            str = str.Replace("<", "&lt;");
            str = str.Replace(">", "&gt;");
            str = str.Replace("'", "&apos;");
            str = str.Replace("\"", "&quot;");

            return str;
        }
        #endregion

        #region 标准变量值数组
        /// <summary>
        /// Builds a new list that GetObjXml assigns whole. A type added here is printed as ToString
        /// text instead of being expanded member by member.
        /// </summary>
        private static ArrayList _SetStandardTypes()
        {
            ArrayList _StandardTypes = new ArrayList();
            //Byte
            _StandardTypes.Add(typeof(Byte));
            //String
            _StandardTypes.Add(typeof(String));
            //Boolean
            _StandardTypes.Add(typeof(Boolean));
            //DateTime
            _StandardTypes.Add(typeof(DateTime));
            //Char
            _StandardTypes.Add(typeof(Char));
            //Decimal
            _StandardTypes.Add(typeof(Decimal));
            //Double
            _StandardTypes.Add(typeof(Double));
            //Int16
            _StandardTypes.Add(typeof(Int16));
            //Int32
            _StandardTypes.Add(typeof(Int32));
            //Int64
            _StandardTypes.Add(typeof(Int64));
            //SByte
            _StandardTypes.Add(typeof(SByte));
            //Single
            _StandardTypes.Add(typeof(Single));
            //UInt16
            _StandardTypes.Add(typeof(UInt16));
            //UInt32
            _StandardTypes.Add(typeof(UInt32));
            //UInt64
            _StandardTypes.Add(typeof(UInt64));
            //Guid
            _StandardTypes.Add(typeof(Guid));

            return _StandardTypes;
        }
        #endregion

        #endregion

    }
}
