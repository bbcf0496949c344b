/*
 * Static holder for one shared, writable FileBase field, which stays null until something assigns
 * it.
 */
using System;

namespace PowerView2.Framework
{
    public static class AppContext
    {
        public static FileBase File;
    }
}
