/*
 * Keeps the current role name and decides whether a role returned by server login allows access:
 * any non-null role except "zablokowany".
 */
using System;

namespace EVNENIX.AppCode
{
    public class Rola
    {
        static string currentRole = null;

        public static string CurrentRole
        {
            get { return Rola.currentRole; }
            set { Rola.currentRole = value; }
        }

        public static bool IsProperRole(string role)
        {
            return role != null && !IsBlocked(role);
        }

        public static bool IsBlocked(string role)
        {
            return role.Equals("zablokowany");
        }
    }
}
