/*
 * Defines two client application kinds with the fixed numeric values 0 and 1.
 */
using System.ComponentModel.DataAnnotations;
using System.Security.Claims;

namespace Mars.WebAPI.Models
{
    public enum ApplicationTypes
    {
        JavaScript = 0,
        NativeConfidential = 1
    };
}
