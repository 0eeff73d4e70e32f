/*
 * Declares an internal class with no members, fields or methods.
 */
using System.Web;

namespace Branebex.Web.Controls.Mvc.Utility
{
    internal class HttpContextRegister
    {  

    }
}
