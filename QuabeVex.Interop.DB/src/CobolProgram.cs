using System;
using System.Collections ;
using QuabeVex.Interop.Utility ;


namespace QuabeVex.Interop.DB
{
	/// <summary>
	/// Class defining an abstraction of a COBOL program interface.
	/// This class defines any COBOL program interface defining
	/// any invokes, calls and entry points in a program or amalgamated
	/// assembly.
	/// </summary>
	public class CobolProgram : CompilationUnit, IClashChecker
	{
		/// <summary>
		/// The progid based on the module-id in the prog source -- only for entry points
		/// </summary>
		protected string m_progId ;

		/// <summary>
		/// stores Cobol invokes
		/// </summary>
		protected Hashtable m_invokes = new Hashtable() ;
		/// <summary>
		/// stores Cobol calls
		/// </summary>
		protected Hashtable m_calls = new Hashtable() ;
		/// <summary>
		/// stores Cobol entry points
		/// </summary>
		protected Hashtable m_entryPoints = new Hashtable() ;
		#region Stores for Method Invokes grouped by class.
		/// <summary>
		/// stores Method Invokes, grouped by class they belong to.
		/// Stores as Hashtable keyed by string class connector name
		/// value the hashtable contains CobolInvokes driven by
		///  method name.
		/// </summary>
		protected Hashtable m_classes = new Hashtable() ;
		#endregion

		#region Stores for clash detection
		/// <summary>
		/// Stores invoke program names to detect clashes
		/// </summary>
		protected Hashtable m_invokeNames = new Hashtable() ;
		/// <summary>
		/// Stores call program names to detect clashes
		/// </summary>
		protected Hashtable m_callNames = new Hashtable() ;
		/// <summary>
		/// Stores entry point program names to detect clashes
		/// </summary>
		protected Hashtable m_entryPointNames = new Hashtable() ;
		#endregion
		/// <summary>
		/// Constructor.
		/// </summary>
		public CobolProgram() 
			: base( null ) 
		{}


		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">
		/// Program identifier of the Cobol program or ProgId for EntryPoint-Main PDPs.
		/// </param>
		public CobolProgram( string name )
			: base( name ) 
		{}

		/// <summary>
		/// Adds a call to the program.
		/// </summary>
		/// <param name="signature">
		/// The details of the call to add.
		/// </param>
		protected void 
			AddSignature( CallSignature signature, Hashtable dict, Hashtable callNames )
		{

			// Keyed by the full mangled signature, so the same name with a different layout makes
			// a separate entry.
			if ( !dict.ContainsKey( signature.Signature ) )
			{
				dict.Add( signature.Signature, signature ) ;
				ArrayList list ;
				if ( !callNames.ContainsKey( signature.Name ) )
				{
					list = new ArrayList() ;
					callNames.Add( signature.Name, list ) ;
				}
				else
				{
					list =  callNames[signature.Name] as ArrayList ;
				}
				// The name table maps each name to all of its distinct signatures, for overload
				// and clash checks.
				list.Add( signature.Signature ) ;
			}
			else
			{
				// A duplicate signature is not stored again; when its object reference layout
				// differs it is kept as an alias of the first one.
				CallSignature found = dict[signature.Signature] as CallSignature ;
				if ( !found.ObjectParamEquivalent( signature ) )
				{
					found.AddAlias( signature ) ;
				}

			}
		}


		/// <summary>
		/// Adds a call to the collection.
		/// </summary>
		/// <param name="call">
		/// The call to add to the program.
		/// </param>
		public void 
			AddCall( CobolCall call )
		{
			AddSignature( call, m_calls , m_callNames ) ;
		}

		/// <summary>
		/// Allows the creation of COBOL call.
		/// </summary>
		/// <param name="name">
		/// The name of the call.
		/// </param>
		/// <param name="parameters">
		/// An ArrayList containing the parameters.
		/// </param>
		/// <param name="ret">
		/// The return type. Pass in null if no return type.
		/// </param>
		public void 
			AddCall( string name, ArrayList parameters, Parameter ret )
		{
			
			CobolCall call  = new CobolCall( name, this, parameters, ret ) ;
			AddCall( call ) ;
		}


		/// <summary>
		/// Add Method Invoke to the program.
		/// </summary>
		/// <param name="invoke">
		/// The defintion of the invoke.
		/// </param>
		public void 
			AddInvoke( CobolInvoke invoke )
		{
			if ( !invoke.IsStatic )
			{
				this.AddSignature( invoke, m_invokes, m_invokeNames ) ;
			}
			else
			{
				this.AddStaticInvoke( invoke ) ;
			}

		}

		/// <summary>
		/// Add static method invoke to store
		/// </summary>
		/// <param name="invoke"></param>
		protected void 
			AddStaticInvoke( CobolInvoke invoke )
		{
			// Static invokes are grouped by class connector name and then by method name, so a
			// second invoke with the same name in the same class is dropped whatever its
			// parameters.
			if ( !m_classes.ContainsKey( invoke.ClassConnector ) )
			{
				m_classes.Add( invoke.ClassConnector, new Hashtable() ) ;
			}
			Hashtable methods = m_classes[invoke.ClassConnector] as Hashtable ;
			// Static invokes never reach the name tables, so IsNameClash does not see them.
			if ( !methods.Contains( invoke.Name ) )
			{
				methods.Add( invoke.Name, invoke ) ;
			}
		}

		/// <summary>
		/// Allows the creation of COBOL Method Invoke.
		/// </summary>
		/// <param name="name">
		/// The name of the method being called.
		/// </param>
		/// <param name="target">
		/// The object name in the invoking IF static it is the classconnector.
		/// </param>
		/// <param name="classconnector">
		/// The name of the class connector IF the invoke is static.
		/// </param>
		/// <param name="isStatic">
		/// Flag to indicate if the method called is static.
		/// </param>
		/// <param name="parameters">
		/// The list of parameters sent in method invocation.
		/// </param>
		/// <param name="ret">
		/// The name of the parameter to return the value.
		/// </param>
		public void AddInvoke(string name, string target, string classconnector, bool isStatic, ArrayList parameters, Parameter ret )
		{
		    CobolInvoke  invoke ;
			if ( isStatic )
			{
				invoke = new CobolInvoke( name, this, target, classconnector, parameters, ret ) ;
			}
			else
			{
				invoke = new CobolInvoke( name, this, target, parameters, ret ) ;
			}

			AddInvoke( invoke ) ;
		}

		/// <summary>
		/// Adds a Entry point definition to the program.
		/// </summary>
		/// <param name="name">
		/// The Name of the entry point.
		/// </param>
		/// <param name="parameters">
		/// The parameter list for the call.
		/// </param>
		/// <param name="ret">
		/// The definition of the return type, may be null.
		/// </param>
		public void
			AddPDEntryPoint( string name, ArrayList parameters, Parameter ret )
		{
			AddEntryPoint( name, parameters, ret ) ;
			// ProgId is set after the entry point is added, so each call replaces the previous
			// value.
			m_progId = name ;
		}

		/// <summary>
		/// Adds an entry point to the store.
		/// </summary>
		/// <param name="ep">
		/// The call definition to add to this program.
		/// </param>
		public void 
			AddEntryPoint( EntryPoint ep )
		{
			AddSignature( ep, m_entryPoints, m_entryPointNames ) ;
		}


		/// <summary>
		/// Adds an entry point to the store.
		/// </summary>
		/// <param name="name">
		/// The call name.
		/// </param>
		/// <param name="parameters">
		/// The parameter list for the call.
		/// </param>
		/// <param name="ret">
		/// The definition of the return type, may be null.
		/// </param>
		public void 
			AddEntryPoint( string name, ArrayList parameters, Parameter ret )
		{
			EntryPoint ep = new EntryPoint( name, this, parameters, ret ) ;
			AddEntryPoint( ep ) ;
		}


		/// <summary>
		/// Gets an enumerator to iterate the collection of unique classes.
		/// </summary>
		/// <returns>
		/// Enumrator of strings containing static classconnector names.
		/// </returns>
		public IEnumerator GetClasses()
		{
			return m_classes.Keys.GetEnumerator() ;
		}
		
		/// <summary>
		/// Gets all the static invokes per class.
		/// </summary>
		/// <param name="classname">
		/// The name of the classconnector
		/// </param>
		/// <returns>
		/// The enumerator of methods with statics in the class.
		/// </returns>
		public IEnumerator GetStaticInvokes( string classname )
		{
			// Throws on a class name that has no static invokes.
			return ( (Hashtable) m_classes[classname] ).Values.GetEnumerator() ;
		}


		/// <summary>
		/// Enumerate all Static Method invokes.
		/// </summary>
		/// <returns>
		/// Enumerables CobolInvokes all static.
		/// </returns>
		public IEnumerator GetStaticInvokesEnumerator()
		{
			ArrayList list = new ArrayList() ;
			IEnumerator iter = GetClasses() ;
			iter.Reset() ;
			while ( iter.MoveNext() )
			{
				IEnumerator invokes = GetStaticInvokes( (string) iter.Current ) ;
				invokes.Reset() ;
				while ( invokes.MoveNext() )
				{
					list.Add( invokes.Current as CobolInvoke ) ;
				}
			}

			return list.GetEnumerator() ;
		}
		/// <summary>
		/// Gets an enumerator to iterate all CobolInvokes.
		/// </summary>
		/// <returns>
		/// An enumerator of CobolInvokes
		/// </returns>
		public IEnumerator GetInvokesEnumerator()
		{
			return m_invokes.Values.GetEnumerator() ;
		}
		/// <summary>
		/// Gets an enumerator to iterate all CobolCalls.
		/// </summary>
		/// <returns>
		/// An enumerator of CobolCalls.
		/// </returns>
		public IEnumerator GetCallsEnumerator()
		{
			return m_calls.Values.GetEnumerator() ;
		}
		/// <summary>
		/// Gets an enumerator to iterate all entry point call signatures.
		/// </summary>
		/// <returns>
		/// Enumerator of EntryPoints.
		/// </returns>
		public IEnumerator GetEntryPointsEnumerator()
		{
			return m_entryPoints.Values.GetEnumerator() ;
		}

		/// <summary>
		/// Gets Enumerator that iterates the names of invokes defined in this program (e.g aggregated program).
		/// </summary>
		public IEnumerator GetInvokeNamesEnumerator()
		{
			// These enumerate DictionaryEntry items of name mapped to a list of signatures, not
			// plain strings.
			return m_invokeNames.GetEnumerator() ;
		}

		/// <summary>
		/// Retrieves the enumerator to iterate call names.
		/// </summary>
		/// <returns>
		/// Enumerates unique call names.
		/// </returns>
		public IEnumerator GetCallNamesEnumerator()
		{
			return m_callNames.GetEnumerator() ;
		}
		/// <summary>
		/// Retrieves an enumerator to iterate entry names
		/// </summary>
		/// <returns>
		/// Enumerates unique entry point names
		/// </returns>
		public IEnumerator GetEPNamesEnumerator()
		{
			return m_entryPointNames.GetEnumerator() ;
		}
		/// <summary>
		/// Gets an enumerator to iterate the class names
		/// </summary>
		/// <returns>
		/// Enumerator containing classnames as strings mapped
		/// to the collections of CobolInvokes which are static
		/// </returns>
		public IEnumerator GetClassesEnumerator()
		{
			return m_classes.GetEnumerator();
		}
		/// <summary>
		/// Gets the progid.
		/// </summary>
		public string ProgId
		{
			get 
			{
				return m_progId ;
			}
		}

		#region IClashChecker Members

		/// <summary>
		/// Determines if the name given is a name that is used in the current program.
		/// </summary>
		/// <param name="name">
		/// The program to check for clashes.
		/// </param>
		/// <returns>
		/// Boolean value.
		/// </returns>
		public bool IsNameClash(string name)
		{
			// Compared case-sensitively against the stored call, entry point and instance invoke
			// names.
			if ( m_callNames.Contains( name ) )
			{
				return true ;
			}
			if ( m_entryPointNames.Contains( name ) )
			{
				return true ;
			}
			if ( m_invokeNames.Contains( name ) )
			{
				return true ;
			}
			return false ;
		}

		#endregion
	}
}
