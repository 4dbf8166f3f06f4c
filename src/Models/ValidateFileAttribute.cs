/*
 * An attribute with no members or logic, so applying it only adds metadata.
 */
using System;

namespace CytaLin.Models
{
    class ValidateFileAttribute : Attribute
    {
    }
}
