using System;

namespace TorteMex.Utility.Threading
{
    /// <summary>
    /// This class is a tidy way of passing in a bunch of anonymous
    /// variables into a single call, and allowing the 'callee' to
    /// open and evaluate them in the order most convienient.  Packaged
    /// in the order they should be unpacked.
    /// </summary>
    public class AsyncInput
    {
        private Object[] parameters;

        public AsyncInput()
        {
            // An empty array makes NumParams 0 and reads return null, so a parameterless input
            // needs no null checks.
            parameters = new Object[0];
        }

        public AsyncInput(params Object[] paramList)
        {
            //Coming in we get a yet another array.  Open this up to make sense out of it.
            //Create something we can use, and pass in our stuff to that array.
            parameters = paramList;
        }

        public int NumParams
        {
            get { return parameters.Length; }
        }

        public Object this[int i]
        {
            get
            {
                if (i < 0)
                    throw new System.IndexOutOfRangeException("AsyncInput index operator: negative indices are invalid.");

                Object tmp = null;
                // Reading past the end returns null instead of throwing, so a missing optional
                // parameter reads as null.
                if (i < parameters.Length)
                {
                    tmp = parameters[i];
                }
                return tmp;
            }

            set
            {
                if (i < 0)
                    throw new System.IndexOutOfRangeException("AsyncInput index operator: negative indices are invalid.");

                if(i < parameters.Length)
                {
                    parameters[i] = value;
                }
                else
                {
                    // Writing past the end grows the array to i+1, leaving gaps null; on an empty
                    // input, a[2] = x gives NumParams 3.
                    Object[] tmp = new Object[i+1];
                    for (int ii = 0; ii < parameters.Length; ii++)
                    {
                        tmp[ii] = parameters[ii];
                    }
                    parameters = tmp;
                    parameters[i] = value;
                }
            }
        }
    }
}
