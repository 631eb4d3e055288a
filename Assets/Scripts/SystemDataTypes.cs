/*
 * Names four primitive types: string, bool, int and float.
 */
using System;

public enum SystemDataTypes
{
    String,
    Boolean,
    Int32,
    Single,
}
