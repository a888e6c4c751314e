using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace NetBase
{
    #region class LispCaller

    /// <summary>
    /// Calls Lisp functions of the CAD system from the plug-in.
    /// </summary>
    public static class LispCaller
    {
        /// <summary>
        /// Calls the Lisp function that the first value of args names (a string), with the other values
        /// as its arguments, and gives what it returns (null for nil). status becomes 5100 (RTNORM),
        /// or -5001 (RTERROR) where the call failed.
        /// </summary>
        public static ResultBuffer InvokeLisp(ResultBuffer args, ref int status)
        {
            try
            {
                ResultBuffer result = Application.Invoke(args);
                status = (int)ResultBufferType.RTNORM;
                return result;
            }
            catch (System.Exception)
            {
                status = -5001;
                return null;
            }
        }
    }

    #endregion

    /// <summary>The type codes of the values of a Lisp call, and the status of a call.</summary>
    public enum ResultBufferType
    {
        RTSTR = 5005,
        RTNORM = 5100
    }
}
