using System;
using System.Collections;
using System.Text;
using QuabeVex.Interop.Utility;

namespace QuabeVex.Interop.DB
{
	/// <summary>
	/// Contains the signature of a callable (COBOL facing public method of assembly).
	/// </summary>
	public class CallSignature : EntryName, IClashChecker
	{
		/// <summary>
		/// List aliases for this call.
		/// </summary>
		protected ArrayList m_aliasList = null ;

		/// <summary>
		/// Determines if proxy can be generated.
		/// </summary>
		protected bool m_isProxied = true ;
		/// <summary>
		/// Reference to discriminator.
		/// </summary>
		protected SignatureDiscriminator m_discriminator = null ;


		/// <summary>
		/// Parameter types.
		/// </summary>
		protected ArrayList m_params ;

		/// <summary>
		/// Return value for signature.
		/// </summary>
		protected Parameter m_returnVal ;
		/// <summary>
		/// Set to true if the signature is to be omitted from the source.
		/// </summary>
		protected bool m_bDoNotGenerate = false ;


		/// <summary>
		/// Complete signature.
		/// </summary>
		protected string m_signature ;

		/// <summary>
		/// Signature based solely on parameters.
		/// </summary>
		protected string m_parameterSignature ;

		/// <summary>
		/// Discriminator value.
		/// </summary>
		protected string m_discriminatorValue ;


		/// <summary>
		/// Reference to parent of this call.
		/// </summary>
		protected CobolProgram m_parent = null ;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CallSignature(string name, CobolProgram parent)
			: this( name, parent, null, null )
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public CallSignature( string name, CobolProgram parent, ArrayList parameters )
			: this( name, parent, parameters, null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public CallSignature( string name, CobolProgram parent, ArrayList parameters, Parameter returnVal )
			: base( name )
		{
			m_parent = parent ;
			m_params = parameters;
			m_returnVal = returnVal ;
		}

		#region Aliasing Interface

		/// <summary>
		/// Gets/Sets  the Discriminator.
		/// Also sets the same discriminator in all aliases.
		/// </summary>
		public SignatureDiscriminator Discriminator
		{
			get 
			{
				return m_discriminator ;
			}
			set
			{
				m_discriminator = value ;

				// Each alias gets the same discriminator object, and their own aliases get it in
				// turn.
				if ( HasAlias )
				{
					IEnumerator iter = GetAliases() ;
					if ( null != iter )
					{
						iter.Reset() ;
						while( iter.MoveNext() )
						{
							CallSignature alias = iter.Current as CallSignature ;
							alias.Discriminator = value ;
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets the number of parameters.
		/// </summary>
		public int ParameterCount
		{
			get
			{
				// A signature built without a parameter list has none.
				if ( null == m_params )
				{
					return 0 ;
				}
				return m_params.Count ;
			}
		}



		/// <summary>
		/// Allows the setting of a constant value for the discriminator
		/// </summary>
		/// <param name="discValue">
		/// String to allow different types.
		/// </param>
		public void SetDiscriminatorValue( string discValue )
		{
			m_discriminatorValue = discValue ;
		}

		/// <summary>
		/// Gets the set discriminator value.
		/// </summary>
		/// <returns>
		/// The dicrimInantor value, returns object ;
		/// </returns>
		public object GetDiscriminatorValue()
		{
			// Null until SetDiscriminatorValue has been called.
			return m_discriminatorValue ;
		}

		/// <summary>
		/// Allows the alias of call signatures.
		/// </summary>
		/// <param name="signature">
		/// The call signature to become an alias.
		/// </param>
		public void AddAlias( CallSignature signature )
		{
			// An alias must have the same runtime type and the same mangled signature; anything
			// else throws an invalid-argument status.
			if ( !this.Equivalent( signature ) )
			{
				Status st = new Status( INTEROP_ERROR_CODE.INTEROPER_INVALID_ARGUMENT ) ;
				st.Throw() ;
			}
			if ( null == m_aliasList )
			{
				m_aliasList = new ArrayList() ;
			}
			else
			{
				// An alias whose object reference layout matches one already stored is dropped, so
				// the list holds one entry per layout.
				IEnumerator iter = GetAliases() ;
				iter.Reset() ;
				while ( iter.MoveNext() )
				{
					CallSignature sig = iter.Current as CallSignature ;
					if ( sig.ObjectParamEquivalent( signature ) )
					{
						return ;
					}
				}
			}
            
			m_aliasList.Add( signature ) ;
		}


		/// <summary>
		/// Determines whether this call has an alias.
		/// </summary>
		public bool HasAlias
		{
			get 
			{
				return !( null == m_aliasList )  ;
			}
		}
		/// <summary>
		/// Gets the enumerator to iterate all aliases.
		/// </summary>
		/// <returns>
		/// An iterator.
		/// </returns>
		public IEnumerator GetAliases()
		{
			if ( null != m_aliasList )
			{
				return m_aliasList.GetEnumerator() ;
			}
			return null ;
		}
		#endregion
		/// <summary>
		/// Gets the parameter definitions. 
		/// The indices of the items in the collection correspond to the parameter position.
		/// </summary>
		public ArrayList Parameters 
		{
			get
			{
				return m_params ;
			}
		}

		/// <summary>
		/// Checks for forwarded object parameter equivalency.
		/// Equal arity assumed.
		/// </summary>
		/// <param name="other">
		/// The CallSignature to compare.
		/// </param>
		/// <returns>
		/// Boolean that returns true if object parameters are equal.
		/// </returns>
		public bool ObjectParamEquivalent( CallSignature other )
		{
			bool bRight ;
			bool bLeft ;
			IEnumerator iter1 = GetParameterEnumerator() ;
			IEnumerator iter2 = other.GetParameterEnumerator() ;
			// Two signatures with no parameter lists count as equivalent.
			if( null == iter1 && null == iter2 )
			{
				return true ;
			}
			if ( null != iter1 )
			{
				iter1.Reset() ;
			}
			if ( null != iter2 )
			{
				iter2.Reset() ;
			}
			// When one list is longer than the other, the unmatched parameters only make a
			// difference if they hold object references.
			while ( true )
			{
				Parameter param1 = null ;
				Parameter param2 = null ;
				
				if ( null != iter1 )
				{
					bLeft = iter1.MoveNext() ;
				}
				else
				{
					bLeft = false ;
				}

				if ( null != iter2 )
				{
					bRight = iter2.MoveNext() ;
				}
				else
				{
					bRight = false ;
				}
				if ( bLeft )
				{
					param1 = iter1.Current as Parameter ;
				}
				if ( bRight )
				{
					param2 = iter2.Current as Parameter ;
				}
				if ( null == param1 && null == param2 )
				{
					break ;
				}
				if ( null != param1 && null != param2 )
				{
					if ( !param1.ObjectParamEquivalent( param2 ) )
					{
						return false ;
					}
					else
					{
						// Equal layouts move on to the next pair; the loop ends once both
						// enumerators are exhausted.
						continue ;
					}
				}
				if ( null != param1 )
				{
					if ( param1.HasObjects )
					{
						return false ;
					}
				}
				else
				{
					if ( param2.HasObjects )
					{
						return false ;
					}
				}
			}
			return true ;
		}
		/// <summary>
		/// Gets the list of parameters.
		/// </summary>
		/// <returns>
		/// Enumerator of parameters.
		/// </returns>
		public IEnumerator GetParameterEnumerator()
		{
			if ( null != m_params )
			{
				return m_params.GetEnumerator() ;
			}
			return null ;
		}

		/// <summary>
		/// Allows comparison of signatures.
		/// </summary>
		/// <param name="signature">
		/// The signature to compare with this.
		/// </param>
		/// <returns>
		/// Boolean if signature contents are equal.
		/// </returns>
		public bool Equivalent( CallSignature signature )
		{
			// The type check keeps a call, an invoke and an entry point with the same text apart.
			if ( signature.GetType().Equals( this.GetType() ) 
				&& this.Signature == signature.Signature )
			{
				return true ;
			}
			return false ;
		}


		/// <summary>
		/// Compares based on name and equality of signatures.
		/// </summary>
		/// <param name="signature">
		/// The call signature to compare.
		/// </param>
		/// <returns>
		/// Boolean result.
		/// </returns>
		public bool Equals( CallSignature signature )
		{
			// Name equality here is in addition to the signature, which already begins with the
			// name.
			if ( signature.Name == this.Name &&
				this.Equivalent( signature ) )
			{
				return true ;
			}
			return false ;
		}

		#region Property implementations

		/// <summary>
		/// Gets the name mangled argument signature string.
		/// </summary>
		public string Signature 
		{
			get 
			{
				// Computed once and cached, so parameters added to the list afterwards are not
				// reflected.
				if ( null == m_signature )
				{
					m_signature = GenerateSignature() ;
				}
				return m_signature ;
			}
		}
		/// <summary>
		/// Gets the signature of parameters only.
		/// </summary>
		public string ParameterOnlySignature 
		{
			get 
			{
				if ( null == m_parameterSignature )
				{
					m_parameterSignature = GenerateParameterSignature() ;
				}
				return m_parameterSignature ;
			}
		}
		/// <summary>
		/// Gets the parent object
		/// </summary>
		public CobolProgram Parent
		{
			get
			{
				return m_parent ;
			}
		}
		/// <summary>
		/// Generates a string signature based on the parameters only.
		/// </summary>
		/// <returns>
		/// string representing signature.
		/// </returns>
		protected string GenerateParameterSignature()
		{
			// Example: one by-reference alphanumeric parameter gives "@R_P_", and a name of "PROG"
			// makes the full signature "PROG@R_P_".
			StringBuilder sbSig = new StringBuilder( "@" ) ;
			// A null parameter list, like an empty one, yields just "@".
			if ( null == m_params )
			{
				return sbSig.ToString() ;
			}
			IEnumerator iter = m_params.GetEnumerator() ;
			iter.Reset() ;
			while ( iter.MoveNext() )
			{
				Parameter p = null ;
				try 
				{
				    // A non-Parameter item in the list is reported as an invalid-argument status
				    // instead of a cast error.
				    p = (Parameter) iter.Current ;
				}
				catch ( InvalidCastException e )
				{
					Status status = new Status( INTEROP_ERROR_CODE.INTEROPER_INVALID_ARGUMENT, e.Message ) ;
					status.Throw() ;
				}

				sbSig.Append( p.Signature ) ;
			}
			return sbSig.ToString() ;
		}

		/// <summary>
		/// Generates a string signature containing name+parameter signature
		/// </summary>
		/// <returns>
		/// Call signature.
		/// </returns>
		protected string GenerateSignature()
		{
			StringBuilder sbSig = new StringBuilder( m_name ) ;
			sbSig.Append( GenerateParameterSignature() ) ;
			return sbSig.ToString() ;
		}
		/// <summary>
		/// Gets the return type parameter.
		/// </summary>
		public Parameter Returning
		{
			get 
			{
				return m_returnVal ;
			}
		}

		/// <summary>
		/// Gets whether the signature is to be proxied.
		/// </summary>
		public bool IsProxied
		{
			get 
			{
				return m_isProxied ;
			}
			set 
			{
				m_isProxied = value ;
			}
		}  
		/// <summary>
		/// Determines whether the specified parameter (including children) is included in the signature.
		/// </summary>
		/// <param name="p">
		/// The parameter to search for.
		/// </param>
		/// <returns>
		/// Boolean result.
		/// </returns>
		public bool ContainsParameter( Parameter p )
		{
			IEnumerator iter = GetParameterEnumerator() ;
			if ( null != iter )
			{
				iter.Reset() ;
				while( iter.MoveNext() )
				{
					Parameter p1 = (Parameter) iter.Current ;
					// Only top-level parameters are compared, by name and usage; subfields inside
					// groups are not searched.
					if ( p.Equals( p1 ) )
					{
						return true ;
					}
				}
			}
			return false ;
		}


		#endregion
		#region IClashChecker Members

		/// <summary>
		/// Tests whether the given name is used in the callable.
		/// </summary>
		/// <param name="name">
		/// This name to test.
		/// </param>
		/// <returns>
		/// boolean value
		/// </returns>
		public bool IsNameClash(string name)
		{
			// Each parameter and its subfields are matched by name, without regard to case.
			IEnumerator iter = GetParameterEnumerator() ;
			if ( null != iter )
			{
				while( iter.MoveNext() )
				{
					if ( null != ((Parameter) iter.Current).Find( name ) )
					{
						return true ;
					}
				}
			}
			return false ;
		}

		#endregion
	}

}
