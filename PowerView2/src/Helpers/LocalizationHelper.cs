/*
 * Resolves a short-form code to a localized resource string, using EnumHelper's result as the
 * lookup key.
 */
using System.Text;

namespace PowerView2.Helpers
{
     public static class LocalizationHelper
    {
         public static string GetShortFormString(CODE_SHORT_FORM shortForm)
         {
             return Properties.Resources.ResourceManager.GetString(EnumHelper.GetShortFormString(shortForm));
         }
    }
}
