using System.Resources;

namespace QuabeVex.Interop.Utility
{
    /// <summary>
    /// Error Codes enumeration
    /// </summary>
    public enum INTEROP_ERROR_CODE
    {
        /// <summary>
        /// All OK
        /// </summary>
        MFINT_E_OK = 0,
        /// <summary>
        /// CDI2.LOAD_CDI file not found
        /// </summary>
        MFINT_E_CDI2_LOAD_FAIL,
        /// <summary>
        /// No Prototype in CDI file
        /// </summary>
        MFINT_E_CDI2_CDI2_NO_PROTOTYPE,
        /// <summary>
        /// CSI programming error
        /// </summary>
        MFINT_E_CDI2_CSI_FAIL,
        /// <summary>
        /// MIDAS IDY Not Matched
        /// </summary>
        MFINT_E_IDY_NOTMATCH,
        /// <summary>
        /// File Open Failed
        /// </summary>
        MFINT_E_FILE_OPEN_FAIL,
        /// <summary>
        /// Name Clash example duplicate LU reference
        /// </summary>
        MFINT_E_NAME_CLASH,
        /// <summary>
        /// Generator NameFactory did not initialize
        /// </summary>
        MFINT_E_GEN_NF_INIT,
        /// <summary>
        /// A requested name was never mapped
        /// </summary>
        MFINT_E_GEN_NAMENOTMAPPED,
        /// <summary>
        /// A linkedge was duplicated
        /// </summary>
        MFINT_E_GEN_DUPLICATE_LINAGE,
        /// <summary>
        /// There is no name for the main program
        /// </summary>
        MFINT_E_GEN_NO_MAIN_PROGNAME,
        /// <summary>
        /// We have bad programming
        /// </summary>
        MFINT_E_IMPOSSIBLE,
        /// <summary>
        /// An argument was not valid
        /// </summary>
        INTEROPER_INVALID_ARGUMENT,
        /// <summary>
        /// A call does not pass the parameters its signature has
        /// </summary>
        PARAMETER_COUNT_MISMATCH,
        /// <summary>
        /// The compiled COBOL program could not be opened
        /// </summary>
        E_DSI_OPEN_COBOL_FAILED = MFINT_E_FILE_OPEN_FAIL,
        /// <summary>
        /// The generator NameFactory was used before it was set up
        /// </summary>
        CALL_SETUP_FIRST = MFINT_E_GEN_NF_INIT,
        /// <summary>
        /// No escaped form of a name avoids the clash
        /// </summary>
        COULD_NOT_ESCAPE_NAME = MFINT_E_NAME_CLASH,
        /// <summary>
        /// No generated name avoids the clash
        /// </summary>
        IDB_CANNOT_MAP_NAME = MFINT_E_NAME_CLASH,
        /// <summary>
        /// A requested name was never mapped
        /// </summary>
        IDB_UNMAPEQUEST_NAME = MFINT_E_GEN_NAMENOTMAPPED,
        /// <summary>
        /// There is no name for the main program
        /// </summary>
        IDB_NO_MAIN_SEEN = MFINT_E_GEN_NO_MAIN_PROGNAME,
        /// <summary>
        /// A linkage item was declared twice with different layouts
        /// </summary>
        IDB_PARAM_MISMATCH = MFINT_E_GEN_DUPLICATE_LINAGE
    }

    /// <summary>
    /// The class used to return status information about the action of an interop class
    /// </summary>
    public class Status
    {
        /// <summary>
        /// This protected array is used to lookup the resource string for a message given an index
        /// </summary>
        protected static string[] MsgLookUp = 
        {
            "MSG_OK",
            "MSG_CDI2_LOAD_FAIL",
            "MSG_CDI2_NO_PROTOYPE",
            "MSG_CDI2_CSI_FAIL",
            "MSG_CDI2_IDY_NOTMATCH",
            "MSG_FILE_OPEN_FAIL",
            "MSG_NAME_CLASH",
            "MSG_GEN_NAME_FACTORY_INIT",
            "MSG_GEN_NAMENOTMAPPED",
            "MSG_GEN_DUPLICATE_LINKAGE",
            "MSG_GEN_NO_MAIN_PROGNAME",
            "MSG_MFINTEROP_IMPOSSIBLE",
            "MSG_INVALID_ARGUMENT",
            "MSG_PARAMETER_COUNT_MISMATCH"
        };

        /// <summary>
        /// This protected static member is the resource manager used to retrieve the localized message
        /// </summary>
        protected static ResourceManager s_rm = new ResourceManager("QuabeVex.Interop.Utility.InteropResources", typeof(InteropException).Assembly);

        /// <summary>
        /// This protected member stores the error code
        /// </summary>
        protected INTEROP_ERROR_CODE m_error;

        /// <summary>
        /// This protected member allows the addition of parameters that might need to be included in the message. 
        /// Example "Error in file {0}{1}[{2}]". This protected member would correspond to {0}.
        /// </summary>
        protected object m_param1 = null;

        /// <summary>
        /// This protected member allows the addition of parameters that might need to be included in the message.
        /// Example "Error in file {0}{1}[{2}]".  This protected member would correspond to {1}.
        /// </summary>
        protected object m_param2 = null;

        /// <summary>
        /// Creates a Status object with MFINT_E_OK set
        /// </summary>
        public Status()
        {
            // MFINT_E_OK is zero, the enum default, so this matches the field's default value;
            // with no parameters Message returns the bare resource string.
            m_error = INTEROP_ERROR_CODE.MFINT_E_OK;
        }

        /// <summary>
        /// Creates a Status object with the error set to the value specified.
        /// </summary>
        /// <param name="error">A INTEROP_ERROR_CODE value</param>
        public Status(INTEROP_ERROR_CODE error)
        {
            // Any enum value is accepted, including one outside the listed codes, which only fails
            // later when Message indexes MsgLookUp.
            m_error = error;
        }

        /// <summary>
        /// Creates a Status object with the error set to the value specified and It allows the specifiction 
        /// of the first parameter needed to localize the message. Example "Error in file {0}{1}[{2}]".  
        /// {0} would be the value of o1 here.
        /// </summary>
        /// <param name="error">A INTEROP_ERROR_CODE value</param>
        /// <param name="o1">The parameter corresponding to {0} in the message string.</param>
        public Status(INTEROP_ERROR_CODE error, object o1)
            : this(error)
        {
            // Chained through Status(error), so the code is set before the parameter.
            m_param1 = o1;
        }

        /// <summary>
        /// Creates a Status object with the error set to the value specified and It allows the specifiction 
        /// of the first and second parameter needed to localize the message. 
        /// Example "Error in file {0}{1}[{2}]".  
        /// {0} would be the value of o1 and {1} would be the value of o2 here.
        /// </summary>
        /// <param name="error">A INTEROP_ERROR_CODE value</param>
        /// <param name="o1">The parameter corresponding to {0} in the message string.</param>
        /// <param name="o2">The parameter corresponding to {1} in the message string.</param>
        public Status(INTEROP_ERROR_CODE error, object o1, object o2)
            : this(error, o1)
        {
            // Chained through Status(error, o1), so the code and first parameter are set before
            // the second.
            m_param2 = o2;
        }

        /// <summary>
        /// Sets the parameters on an existing INTEROP_ERROR_CODE to allow for the 
        /// message to be formatted using the given parameters.
        /// </summary>
        /// <param name="o1">To appear at {0}</param>
        /// <param name="o2">To appear at {1}</param>
        public void SetParams(object o1, object o2)
        {
            // Both parameters are overwritten, so passing null for one clears it and changes which
            // format branch Message takes.
            m_param1 = o1;
            m_param2 = o2;
        }

        /// <summary>
        /// To make it easier to know if we are ok
        /// </summary>
        public bool OK
        {
            get
            {
                // Only MFINT_E_OK counts as success, so any other value, even one outside the
                // enum, reads as failure.
                return INTEROP_ERROR_CODE.MFINT_E_OK == m_error;
            }
        }

        /// <summary>
        /// If you need to do something based on the error
        /// </summary>
        public INTEROP_ERROR_CODE error
        {
            get
            {
                return m_error;
            }
            set
            {
                // Changing the code keeps the parameters, so they are formatted into the new
                // code's message.
                m_error = value;
            }
        }

        /// <summary>
        /// Should just be a convenience method. It returns a string that is the "Localized" message associated with the INTEROP_ERROR_CODE
        /// and the value/name pairs passed to the constructor.
        /// </summary>
        public string Message
        {
            get
            {
                // MsgLookUp is indexed by the enum value, so its order must match
                // INTEROP_ERROR_CODE entry for entry; a code added without a matching key here
                // throws IndexOutOfRangeException, and a key missing from the resources gives a
                // null format.
                string frmt = s_rm.GetString(MsgLookUp[(int)error]);
                string msg = null;

                // Both parameters are set, so {0} and {1} are filled; a format that refers to {2}
                // or beyond throws FormatException.
                if (null != m_param1 && null != m_param2)
                {
                    msg = string.Format(frmt, m_param1, m_param2);
                }
                else if (null != m_param1)
                {
                    // Only the first parameter is set, and the null second one is passed so a {1}
                    // in the format becomes an empty string instead of throwing.
                    msg = string.Format(frmt, m_param1, m_param2);
                }
                else
                {
                    // With no first parameter the format is returned as is, even when the second
                    // was set, so any {0} or {1} stays literal text.
                    msg = frmt;
                }
                return msg;
            }
        }

        /// <summary>
        /// Throws an InteropException that nicely routs you to the informaiton in the Status
        /// </summary>
        public void Throw()
        {
            // The exception carries the formatted message and the code, so a catch can branch on
            // the code without parsing text.
            throw new InteropException(Message, m_error);
        }
    }
}
