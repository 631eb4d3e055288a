/*
 * An attribute taking a Type, whose constructor ignores its argument.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(System.Type type)
    {
        //do nothing
    }
}
