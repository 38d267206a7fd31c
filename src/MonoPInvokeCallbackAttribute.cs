/*
 * Defines an attribute that takes a type argument and stores nothing.
 */
using System;
public sealed class MonoPInvokeCallbackAttribute : System.Attribute {
    public MonoPInvokeCallbackAttribute(System.Type type) {
    }
}
