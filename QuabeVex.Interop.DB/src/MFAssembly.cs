using System;
using System.Collections ;
using QuabeVex.Interop.Utility ;

namespace QuabeVex.Interop.DB
{
	/// <summary>
	/// This class defines the programs, which make up a managed COBOL 
	/// assembly.
	/// </summary> 
	public class MFAssembly
	{

		/// <summary>
		/// Storage for the name of the assembly.
		/// </summary>
		protected string m_name ;

		/// <summary>
		/// Storage for the location of the assembly.
		/// </summary>
		protected string m_location ;

		/// <summary>
		/// ArrayList containing CobolPrograms making up the MFAssembly.
		/// </summary>
		protected ArrayList m_programs = null ;

		/// <summary>
		/// Programm containing all the amalgamated information.
		/// </summary>
		protected CobolProgram m_mainProgram = new CobolProgram() ;
		
		/// <summary>
		/// Constructor. Creates an instance of the MFAssembly.
		/// </summary>
		/// <param name="name">
		/// The given name of the assembly.
		/// </param>
		/// <param name="location">
		/// The path of the assembly.
		/// </param>
		public MFAssembly(string name, string location )
		{
			m_name = name ;
			m_location = location ;
		}
		/// <summary>
		/// Adds a Cobol Program to the assembly.
		/// </summary>
		/// <param name="program">
		/// The program to add to the assembly.
		/// </param>
		public void AddProgram( CobolProgram program )
		{
			if ( null == m_programs )
			{
				m_programs = new ArrayList() ;
			}

			// Every program is kept, and its items are also merged into the aggregate, where
			// duplicate signatures are folded or aliased.
			m_programs.Add( program ) ;

			IEnumerator iter = null ;
			iter = program.GetInvokesEnumerator() ;
			if ( null != iter )
			{
				iter.Reset() ;
				while ( iter.MoveNext() )
				{
					// The same objects are shared with the source program, not copied, so later
					// changes such as IsInDll show in both.
					m_mainProgram.AddInvoke( (CobolInvoke)iter.Current ) ;	
				}
			}
			iter = program.GetCallsEnumerator() ;
			if ( null != iter )
			{
				iter.Reset() ;
				while ( iter.MoveNext() )
				{
					m_mainProgram.AddCall( (CobolCall)iter.Current ) ;	
				}
			}
			iter = program.GetEntryPointsEnumerator() ;
			if ( null != iter )
			{
				iter.Reset() ;
				while ( iter.MoveNext() )
				{
					m_mainProgram.AddEntryPoint( (EntryPoint) iter.Current ) ;	
				}
			}
			iter = program.GetClassesEnumerator() ;
			if ( null != iter )
			{
				iter.Reset() ;
				while ( iter.MoveNext() )
				{
					// Static invokes are merged through AddInvoke, which sends them back to the
					// static store because IsStatic is true.
					Hashtable methods = (Hashtable)((System.Collections.DictionaryEntry)iter.Current).Value ;
					IEnumerator methodIter = methods.GetEnumerator() ;
					methodIter.Reset() ;
					while ( methodIter.MoveNext() )
					{
						CobolInvoke invoke = (CobolInvoke)((System.Collections.DictionaryEntry)methodIter.Current).Value ;
						m_mainProgram.AddInvoke( invoke ) ;
					}
				}
			}
		}
		/// <summary>
		/// Returns an enumerator to iterate the aggregated invokes.
		/// </summary>
		/// <returns>
		/// IEnumerator 
		/// </returns>
		public IEnumerator GetInvokesEnumerator()
		{
			return m_mainProgram.GetInvokesEnumerator() ;
		}
		/// <summary>
		/// Returns an Enumerator that iterates Static invokes.
		/// </summary>
		/// <returns>
		/// IEnumerator of CobolInvokes.
		/// </returns>
		public IEnumerator GetStaticInvokesEnumerator()
		{
			return m_mainProgram.GetStaticInvokesEnumerator() ;
		}

		
		/// <summary>
		/// Returns an Enumerator that iterates classes with static invokes.
		/// </summary>
		/// <returns>
		/// IEnumerator of strings representing classes with static methods.
		/// connector ids.
		/// </returns>
		public IEnumerator GetClasses()
		{
			return m_mainProgram.GetClasses() ;
		}
		
		/// <summary>
		/// Enumerates all static invokes in a class.
		/// </summary>
		/// <param name="classname">
		/// The class connector name.
		/// </param>
		/// <returns>
		/// CobolInvoke
		/// </returns>
		public IEnumerator GetStaticInvokes( string classname )
		{
			return m_mainProgram.GetStaticInvokes( classname ) ;
		}

		/// <summary>
		/// Iterator all calls in assembly.
		/// </summary>
		/// <returns>
		/// IEnumerator CobolCalls
		/// </returns>
		public IEnumerator GetCallsEnumerator()
		{
			return m_mainProgram.GetCallsEnumerator() ;
		}

		/// <summary>
		/// Match cobol calls against dll entry points.
		/// </summary>
		/// <param name="dll">
		/// The dll containing possible matches.
		/// </param>
		public void MatchCalls( MFDll dll )
		{
			IEnumerator iter = GetCallsEnumerator() ;
			if ( null != iter )
			{
				iter.Reset() ;
				while ( iter.MoveNext() )
				{
					CobolCall call = (CobolCall)iter.Current ;
					// The call name is upper-cased before the lookup, while export names are
					// stored as scanned, so only exports held in upper case can match.
					if ( dll.Contains( call.Name.ToUpper() ) )
					{
						// Only matched calls are changed; unmatched calls keep their current
						// flags.
						call.IsProxied = true ;
						call.IsInDll = true ;
					}
				}
			}
		}

		/// <summary>
		/// Returns an enumerator to iterate Entry Points.
		/// </summary>
		/// <returns>
		/// IEnumerator - CobolEntryPoints
		/// </returns>
		public IEnumerator GetEntryPointsEnumerator()
		{
			return m_mainProgram.GetEntryPointsEnumerator() ;
		}
		#region Properties
		

		/// <summary>
		/// Gets the name of the Assmebly.
		/// </summary>
		public string Name
		{
			get 
			{
				return m_name ;
			}
		}

		/// <summary>
		/// Gets the Aggregated programs.
		/// </summary>
		public CobolProgram AmalgamatedProgram
		{
			get 
			{
				return m_mainProgram ;
			}
		}
		#endregion

		#region IClashChecker Members

		/// <summary>
		/// Determines whether the given name is in use in this object. (including clashes that match Program.ProgId).
		/// </summary>
		/// <param name="name">
		/// The name to check.
		/// </param>
		/// <returns>
		/// A boolean value.
		/// </returns>
		public bool IsNameClash(string name)
		{
			return AmalgamatedProgram.IsNameClash( name ) ;
		}

		#endregion
	}
}
