/*
 * Declares a callback that takes a parameter and an object and returns a bool.
 */
using System;

namespace QuabeVex.Interop.DB
{
    public delegate bool GroupWalker(Parameter p, Object o);
}
