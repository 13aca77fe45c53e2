/*
 * Static helpers for Unity code that resize arrays, filter and convert component arrays, map types
 * to and from names, and build enum value lists and flag masks. Each array operation copies
 * through a temporary ArrayList and returns a new array, so callers must use the result. On bad
 * input most methods log an error naming the current method and return null, or -1 for the count.
 * The enum helpers chain together: values come from Enum_Values_Get_SortedByInt_All,
 * Values_Prepare sorts and filters them, and Flags_MaskUint_SLOW ORs the kept values into one
 * mask.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using UnityEngine;



public static class SystemProcs
{

    static bool enum_Values_GetSorted_BreakAtValue_Test_Once = false; 




    // Collections--------------------------------------
    

    // Operations with arrays------------------------


    public static T[] Array_RemoveAt<T>(T[] arr, int atIndex)
    {
        // Only the returned array lacks the element; the caller's array is never changed, because
        // only the local parameter is reassigned. Example: {a, b, c} with atIndex 1 gives a new
        // {a, c}.
        if (arr == null)
        {
            Debug.LogError("SystemProcs. arr == null. [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }
        if (atIndex < 0)
        {
            Debug.LogError("SystemProcs. atIndex < 0. atIndex = " + atIndex + ". [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }
        // Valid indices are 0 to Length - 1, so an empty array always fails here.
        if (atIndex >= arr.Length)
        {
            Debug.LogError("SystemProcs. atIndex < 0. atIndex = " + atIndex + ". [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        ArrayList tmpLst = new ArrayList(arr);
        tmpLst.RemoveAt(atIndex);
        arr = (T[])tmpLst.ToArray(typeof(T));

        return arr;
    }

    public static T[] Array_Insert<T>(T[] arr, int atIndex, T insertElement)
    {
        if (arr == null)
        {
            Debug.LogError("SystemProcs. arr == null. [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }
        if (atIndex < 0)
        {
            Debug.LogError("SystemProcs. atIndex < 0. atIndex = " + atIndex + ". [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }
        // Unlike removal, atIndex may equal Length, which appends. Example: {a, b} with atIndex 2
        // and x gives {a, b, x}.
        if (atIndex > arr.Length)
        {
            Debug.LogError("SystemProcs. atIndex < 0. atIndex = " + atIndex + ". [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        ArrayList tmpLst = new ArrayList(arr);
        tmpLst.Insert(atIndex, insertElement);
        arr = (T[])tmpLst.ToArray(typeof(T));

        return arr;
    }

    public static T[] Array_Add<T>(T[] arr, T addElement)
    {
        // Checked here as well as in Array_Insert, because arr.Length below would throw on null.
        if (arr == null)
        {
            Debug.LogError("SystemProcs. arr == null. [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        return Array_Insert(arr, arr.Length, addElement); 
    }

    public static T[] Array_Size_IncrementByOne<T>(T[] arr, T defaultElement)
    {
        if (arr == null)
        {
            Debug.LogError("SystemProcs. arr == null. [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        // Produces the same result as Array_Add, but without index checks.
        ArrayList tmpLst = new ArrayList(arr);
        tmpLst.Add(defaultElement); 
        arr = (T[])tmpLst.ToArray(typeof(T));

        return arr;
    }



    // Many components to array (Particular features)------------------


    public static bool ComponentArr_BasedTo_Get<T>(out int[] indexesBasedTo_Out, T[] arr, System.Type[] types_BasedTo, bool canBeNullElements, GameObject parentOnly = null)
        where T : Component
    {
        // Cleared first so the out value is null on every failing return path.
        indexesBasedTo_Out = null;

        if (arr == null)
        {
            Debug.LogError("SystemProcs. arrList is null. [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }

        // An empty array succeeds with no indices before types_BasedTo is checked, so a null type
        // list goes unnoticed for empty input.
        if (arr.Length <= 0) { 
            indexesBasedTo_Out = new int[0];
            return true; }

        if (types_BasedTo == null)
        {
            Debug.LogError("SystemProcs. types_BasedTo is null. [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return false; 
        }

        if (types_BasedTo.Length <= 0)
        {
            Debug.LogError("SystemProcs. types_BasedTo.Length <= 0. [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return false; 
        }

        ArrayList indicesBasedTo = new ArrayList();

        for (int i = 0; i < arr.Length; i++)
        {
            T arrAt = arr[i];

            // T is constrained to Component, so this uses Unity's overloaded equality, and
            // destroyed components also count as null.
            if (arrAt == null)
            {
                if (!canBeNullElements)
                {
                    Debug.LogError("SystemProcs. Null element. And !canBeNullElements. At i = " + i + ". [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
                    return false;
                }
                else {
                    continue; // no such elements
                }
            }

            // The implicit bool conversion is false for a null or destroyed GameObject, so the
            // parent filter applies only to a live object.
            if (parentOnly)
            {
                bool isChild = ProcsUnityMy.Child_Is(parentOnly.transform, arrAt.transform, true, true);
                if (!isChild)
                {
                    continue; // positions where not child
                }
            }

            // The break after the first matching type keeps each index at most once. A null type
            // is detected only if it is reached before a match, so a null listed after a type that
            // matches every element is never checked. Example: arr {BoxCollider, null, Rigidbody},
            // types {Collider}, canBeNullElements true gives {0}.
            foreach (Type type_BasedTo in types_BasedTo)
            {
                if (type_BasedTo == null)
                {
                    Debug.LogError("SystemProcs. Come type is null in" + "types_BasedTo. [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
                    return false;
                }

                bool sameOrSubOf = ReflectionProcsMy.Class_Is_SameOrSubOf(arrAt, type_BasedTo);
                if (sameOrSubOf)
                {
                    indicesBasedTo.Add(i);
                    break;
                }
            }
        }
            

        // The ArrayList holds boxed ints added above, so each conversion succeeds.
        indexesBasedTo_Out = ArrayList_To_IntArr_UNSAFE(indicesBasedTo);
        if (indexesBasedTo_Out == null)
        {
            Debug.LogError("SystemProcs. *. !ArrayList_To_ComponentArr. " + "[SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }

        return true;
    }

    public static int ComponentArr_BasedTo_Count<T>(T[] arr, System.Type[] types_BasedTo, bool canBeNullElements, GameObject parentOnly = null)
        where T : Component
    {
        int[] indexesBasedTo;
        bool success = ComponentArr_BasedTo_Get(out indexesBasedTo, arr, types_BasedTo, canBeNullElements, parentOnly);
        // Returns -1 so callers can tell a failure apart from zero matches.
        if (!success){ 
            return -1; }

        return indexesBasedTo.Length;
    }




    // Operations with arrays 2


    public static int[] ArrayList_To_IntArr_UNSAFE(ArrayList arr)
    {
        if (arr == null)
        {
            Debug.LogError("SystemProcs. arrList is null. [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }
        if (arr.Count <= 0) {
            return new int[0];
        }

        int[] res;
        res = new int[arr.Count];
        for (int i = 0; i < arr.Count; i++)
        {
            // Convert.ToInt32 throws for elements that cannot convert or that fall outside the int
            // range.
            res[i] = System.Convert.ToInt32(arr[i]);
        }

        return res;
    }

    public static T[] ArrayList_To_ComponentArr<T>(ArrayList arr, bool canBeNullElements, bool forbiddenNullElement_Continue) where T : Component
    {
        if (arr == null)
        {
            Debug.LogError("SystemProcs. arrList is null. [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }
        if (arr.Count <= 0) {
            return new T[0];
        }

        T[] res;
        res = new T[arr.Count];
        for (int i = 0; i < arr.Count; i++)
        {
            // Using as makes a null entry and an entry of the wrong type both become null, and the
            // two cases are handled the same way.
            T com = arr[i] as T;
            // Null slots stay at their positions, so result indices match the list. If
            // canBeNullElements is false, forbiddenNullElement_Continue decides whether to log and
            // keep going or to stop and return null.
            if (com == null && !canBeNullElements)
            {
                Debug.LogError("SystemProcs. ArrayList has null element at index OR it not convertable to: " + typeof(T) + ". i = " + i + ". [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
                Debug.LogError("    Initial Hier(arr[i] as Component) from arrLst: " + DebugMy.Hier(arr[i] as Component));
                if (!forbiddenNullElement_Continue) {
                    return null; }
            }
            res[i] = com;
        }

        return res;
    }

    public static Component[] ArrayList_To_ComponentArr_Component(ArrayList arr, bool canBeNullElements, bool forbiddenNullElement_Continue)
    {
        return ArrayList_To_ComponentArr<Component>(arr, canBeNullElements, forbiddenNullElement_Continue); 
    }

    public static DstT[] ComponentArr_To_ComponentArr<SrcT, DstT>(SrcT[] arr, bool canBeNullElements, bool forbiddenNullElement_Continue) 
      where SrcT : Component where DstT : Component
    {
        if (arr == null)
        {
            Debug.LogError("SystemProcs. arrList is null. [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }
        if (arr.Length <= 0) {
            return new DstT[0];
        }

        DstT[] res;
        res = new DstT[arr.Length];
        for (int i = 0; i < arr.Length; i++)
        {
            // The as cast allows downcasts and sibling-type casts. A source element that is not a
            // DstT becomes null, with the same null rules as ArrayList_To_ComponentArr.
            DstT com = arr[i] as DstT;
            if (com == null && !canBeNullElements)
            {
                Debug.LogError("SystemProcs. Src arr has null element at index OR it not convertable to: " + typeof(DstT) + ". i = " + i + ". [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
                Debug.LogError("    Initial Hier(Src arr[i] as Component) from Src Arr[i]: " + DebugMy.Hier(arr[i])); 
                if (!forbiddenNullElement_Continue)
                {
                    return null;
                }
            }
            res[i] = com;
        }

        return res;
    }


    public static string Array_Component_DebugStr<T>(T[] arr, bool newLine_Each_Element = true) where T : Component
    {
        if (arr == null)
        {
            return "<array is null>"; 
        }
        if (arr.Length == 0)
        {
            return "<0-sized>"; 
        }

        // With newLine_Each_Element false, a 2-length array gives "Array (length 2):[0]: Cube
        // (UnityEngine.BoxCollider); [1]: <null>; ".
        string str = "Array (length " + arr.Length + "):";
        if (newLine_Each_Element)
        {
            str += StrMy.CRLF; 
        }

        for (int i = 0; i < arr.Length; i++)
        {
            str += "["+i+"]: ";
            // Unity's bool conversion makes destroyed components print as <null>, in the same way
            // as null references.
            if (arr[i])
            {
                str += arr[i].name + " (" + (arr[i].GetType()) + ")"; 
            }
            else
            {
                str += "<null>"; 
            }
            str += "; ";
            if (newLine_Each_Element)
            {
                str += StrMy.CRLF;
            }
        } // for i

        return str;
    }

    public static string Array_Component_DebugStr(Component[] arr)
    {
        return Array_Component_DebugStr<Component>(arr); 
    }

    public static string ArrayList_Component_DebugStr(ArrayList lst)
    { 
        // Passing true for both flags means only a null list fails, and that null then prints as
        // "<array is null>".
        Component[] arr = ArrayList_To_ComponentArr_Component(lst, true, true);
        return Array_Component_DebugStr(arr); 
    }




    // Types------------------------


    public static string[] TypesArray_To_StringArray(System.Type[] typesArr, bool canNull, bool skipNull)
    {
        if (typesArr == null)
        {
            Debug.LogError("SystemProcs. typesArr is null. . [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null; 
        }

        ArrayList lst = new ArrayList();
        foreach (Type type in typesArr)
        {
            // canNull false fails the whole call. canNull true with skipNull true drops the null,
            // and with skipNull false keeps a null at that position.
            if (type == null)
            {
                if (!canNull)
                {
                    Debug.LogError("SystemProcs. Sone element(s) is null in typeArr.. [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
                    return null;
                }
                if (skipNull)
                {
                    continue; 
                }
                lst.Add(null); 
                continue;
            }

            // Type.ToString gives the namespace-qualified name without the assembly.
            lst.Add(type.ToString());
        } // foreach

        string[] res = (string[])lst.ToArray(typeof(string)); 
        return res; 
    }

    public static System.Type[] StringArray_To_TypesArray(string[] strArr, bool canNull, bool skipNull)
    {
        if (strArr == null)
        {
            Debug.LogError("SystemProcs. strArr is null. . [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        ArrayList lst = new ArrayList();
        foreach (string str in strArr)
        {
            if (str == null)
            {
                if (!canNull)
                {
                    Debug.LogError("SystemProcs. Sone element(s) is null in strArr.. [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
                    return null;
                }
                if (skipNull)
                {
                    continue;
                }
                lst.Add(null); 
                continue;
            }

            // Type.GetType without an assembly-qualified name searches only the calling assembly
            // and mscorlib. Names produced by TypesArray_To_StringArray for types from other
            // assemblies can therefore resolve to null here and fail the whole call.
            System.Type type = System.Type.GetType(str);
            if (type == null)
            {
                Debug.LogError("SystemProcs. Cant cast name to type: " + str + ". [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
                return null;
            }

            lst.Add(type); 
        }

        System.Type[] res = (System.Type[])lst.ToArray(typeof(System.Type));
        return res;
    }



    // Enumeration------------------------

    //To get all enum values sorted in order of the ints by which value is represented: 
    public static T[] Enum_Values_Get_SortedByInt_All<T>()
    {
        // Enum.GetValues orders by the unsigned magnitude of the underlying value, so negative
        // members come after positive ones, and aliased members appear once for each name.
        T[] res = System.Enum.GetValues(typeof(T)) as T[];
        if (res == null)
        {
            Debug.LogError("SystemProcs. T[] is null from Enum.GetValues. Is in enum at all? typeof(T) = " + typeof(T) + ". [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
        }
        return res;
    }


    /// <summary>
    /// Returns the values strictly before the first value equal to breakAtValue. Example: an enum
    /// with A=0, B=1, C=2 and breakAtValue C gives {A, B}.
    /// </summary>
    public static T[] Enum_Values_Get_SortedByInt_BreakAtValue<T>(T breakAtValue, bool noError_If_No_Break = false, bool noError_If_No_ValuesBefore = false)
    {
        T[] arrAll = Enum_Values_Get_SortedByInt_All<T>();
        if (arrAll == null)
        {
            Debug.LogError("SystemProcs. *. typeof(T) = " + typeof(T) + ". " + "[SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null; 
        }

        int arrBefore_Length = 0;
        bool foundBreakValue = false; 
        for (int i = 0; i < arrAll.Length; i++)
        {
            if (EqualityComparer<T>.Default.Equals(arrAll[i], breakAtValue))
            {
                foundBreakValue = true; 
                break;
            }
            arrBefore_Length++;
        }

        // When the value is missing and noError_If_No_Break is true, arrBefore_Length has counted
        // every value, so all values are returned.
        if (!foundBreakValue)
        {
            if (!noError_If_No_Break)
            {
                Debug.LogError("SystemProcs. Not found breakValue. And !noError_If_No_Break. breakAtValue = " + breakAtValue + ". typeof(T) = " + typeof(T) + ". " +
                  "[SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
                return null; 
            }
        }

        // This is reached when breakAtValue is the first value, or when the enum has no values at
        // all.
        if (arrBefore_Length <= 0)
        {
            if (noError_If_No_ValuesBefore)
            {
                return new T[0]; 
            }
            Debug.LogError("SystemProcs. No values before breakAtValue. breakAtValue = " + breakAtValue + ". typeof(T) = " + typeof(T) + ". " +
              "[SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null; 
        }

        T[] res = new T[arrBefore_Length];
        for (int i = 0; i < arrBefore_Length; i++)
        {
            res[i] = arrAll[i]; 
        }
        return res; 
    }




    // Values helping--------------------


    public static void Enum_Values_GetSorted_BreakAtValue_Test_Once()
    {
        if (enum_Values_GetSorted_BreakAtValue_Test_Once)
            return;
        enum_Values_GetSorted_BreakAtValue_Test_Once = true;
    }



    // Values helping flags (useful for LayerMask).

    public static T[] Values_SortByName<T>(T[] values)
    {
        // The input array is copied into res, so Array.Sort reorders only the copy. The parallel
        // names array is the sort key.
        string[] names = new string[values.Length];
        T[] res = new T[values.Length]; 
        for (int i = 0; i < values.Length; i++)
        {
            res[i] = values[i]; 
            // Concatenating with "" turns a null value into an empty string and an enum into its
            // member name.
            names[i] = "" + values[i];
        }

        // Sorts by name with the default string comparer, which is culture-sensitive. Example: {C,
        // A, B} with those names becomes {A, B, C}.
        Array.Sort(names, res); 
        return res; 
    }



    public static T[] Values_RemoveSome<T>(T[] values, T[] removeThis)
    {
        if (removeThis == null)
        {
            Debug.LogError("SystemProcs. (removeThis == null). [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null; 
        }

        ArrayList lst = new ArrayList();
        foreach (T it in values)
        {
            // Array.IndexOf matches by Equals, so every copy of a listed value is removed and the
            // order of the rest is kept.
            int index = Array.IndexOf(removeThis, it);
            if (index == -1)
            {
                lst.Add(it); 
            }
        }
        T[] res = lst.ToArray(typeof(T)) as T[];
        return res; 
    }

    public static T[] Values_OnlyWithPrefixes<T>(T[] values, string[] prefixes)
    {
        if (prefixes == null)
        {
            Debug.LogError("SystemProcs. (prefixes == null). [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null; 
        }

        ArrayList lst = new ArrayList(); 

        foreach (T it in values)
        {
            // The value's string form, an enum member name for enums, is what the prefixes are
            // tested against.
            string itStr = string.Empty + it; 
            
            bool yesPrefix = StrMy.Prefix_IsIn(itStr, prefixes, true);

            if (yesPrefix)
            {
                lst.Add(it); 
            }
        }

        T[] res = lst.ToArray(typeof(T)) as T[];
        return res; 
    }

    public static T[] Values_PrefixesRemove<T>(T[] values, string[] prefixesRemove)
    {
        if (prefixesRemove == null)
        {
            Debug.LogError("SystemProcs. (prefixesRemove == null). [SystemProcs. " + MethodBase.GetCurrentMethod().Name + "]");
            return null; 
        }
        
        ArrayList lst = new ArrayList(); 
        foreach (T it in values)
        {
            string itStr = string.Empty + it; 
            
            bool yesPrefix = StrMy.Prefix_IsIn(itStr, prefixesRemove, true);
            if (!yesPrefix)
            {
                lst.Add(it); 
            }
        }

        T[] res = lst.ToArray(typeof(T)) as T[];
        return res; 
    }


    public static T[] Values_Prepare<T>(T[] values, bool sortByName, T[] removeThis, string[] onlyPrefixes, string[] prefixesRemove)
    {
        // Sorting runs first, and each filter keeps the order of what it keeps, so a sorted result
        // stays sorted. A null filter argument skips its step.
        if (sortByName)
        {
            values = Values_SortByName(values);
        }
        
        if (removeThis != null)
        {
            values = Values_RemoveSome(values, removeThis);
        }
        if (onlyPrefixes != null)
        {
            values = Values_OnlyWithPrefixes(values, onlyPrefixes); 
        }
        if (prefixesRemove != null)
        {
            values = Values_PrefixesRemove(values, prefixesRemove); 
        }

        return values; 
    }


    public static T Flags_MaskUint_SLOW<T>(T[] removeThis, string[] onlyPrefixes, string[] prefixesRemove)
    {
        // Sorting is turned off because OR ignores order.
        T[] valuesAll = Enum_Values_Get_SortedByInt_All<T>();  
        T[] valuesSelected = Values_Prepare<T>(valuesAll, false, removeThis, onlyPrefixes, prefixesRemove);

        uint flagsTotal = 0; 
        foreach (T it in valuesSelected)
        {
            // For enum values Convert.ToUInt32 converts the underlying integer and throws
            // OverflowException on a negative value or one above uint.MaxValue.
            uint itUint = System.Convert.ToUInt32(it); 
            // Example: flags A=1, B=2, C=4 with removeThis {B} gives 1 | 4 = 5. An empty selection
            // gives 0.
            flagsTotal |= itUint;
        }
        T flagsTotalT = (T)System.Enum.ToObject(typeof(T), flagsTotal);
        return flagsTotalT; 
    }

}
