using System;
using System.Text ;
using System.Collections ;
using QuabeVex.Interop.Utility ;

namespace QuabeVex.Interop.DB
{
	/// <summary>
	/// Class defines a Cobol parameter -- procedure division related.
	/// </summary>
	public class Parameter
	{
		/// <summary>
		/// @Internal.
		/// </summary>
		protected bool m_bByVal ;

		/// <summary>
		/// Internal.
		/// </summary>
		protected string m_picture ;

		/// <summary>
		/// Type of parameter.
		/// </summary>
		protected COBOL_TYPE m_type ;
		
		/// <summary>
		/// Name of parameter.
		/// </summary>
		protected string m_name ;

		/// <summary>
		/// Storage of signature during calculation.
		/// </summary>
		protected string m_signature = null ;

        /// <summary>
		/// If parameter is a group it will contain sub data defns.
		/// </summary>
		protected ArrayList m_children = null ;

		/// <summary>
		///  if certain children contain object refs, positions relative to top level group
		/// will be recorded in m_listObjects.
		/// </summary>
		protected ArrayList m_listObjects = null ;
		/// <summary>
		/// Size of data item in Bytes. Calculated recursively for group parameters.
		/// </summary>
		protected int m_length ;
		
		/// <summary>
		/// Line defining parameter for documentation.
		/// </summary>
		protected string m_usage ;
		/// <summary>
		/// For procedural code - the last name found.
		/// </summary>
		protected Parameter m_foundParam ;

		/// <summary>
		/// Used to detect if we need to recalculate - and hold our position in object stream.
		/// </summary>
		protected bool m_dirty = false ;
		/// <summary>
		/// Used to detect if we need to recalculate - and hold our position in object stream.
		/// </summary>
		protected int m_posCounter = 0 ;
		/// <summary>
		///Counter for our occurs clause, only needed for object occurs at top level.
		/// </summary>
		protected int m_occurs = 1 ;
		/// <summary>
		/// Redefines on or not
		/// </summary>
		protected bool m_redefines = false ;

		/// <summary>
		/// The owning parameter.
		/// </summary>
		protected Parameter m_parent = null ;
		

		/// <summary>
		/// Constructor helper.
		/// </summary>
		/// <param name="name">
		/// Name of the parameter.
		/// </param>
		public Parameter( string name )
			: this( name, COBOL_TYPE.I2T_comp_5, 4, false, false, 1 )
		{
		}
		
		/// <summary>
		/// Constructor for parameter.
		/// </summary>
		/// <param name="name">
		/// Name of parameter.
		/// </param>
		/// <param name="type">
		/// Type of data.
		/// </param>
		/// <param name="length">
		/// Length of parameter
		/// </param>
		/// <param name="byVal">
		/// Determines whether by value param].
		/// </param>
		/// <param name="isRedefines">
		/// Determines whether a redefines of another.
		/// </param>
		/// <param name="occurs">
		/// Used to hold occurs clause.
		/// </param>
		public Parameter( string name, COBOL_TYPE type, int length, bool byVal, bool isRedefines, int occurs )
		{
			m_occurs = occurs ;
			m_redefines = isRedefines ;
			m_bByVal = byVal ;
			m_type = type ;
			m_length = length ;
			m_name = name ;
			// Starting dirty makes the first HasObjects call compute the object positions.
			m_dirty = true ;
		}

		/// <summary>
		/// Helper only to calculate array.
		/// </summary>
		/// <param name="p">
		/// The parameter.
		/// </param>
		/// <param name="position">
		/// Position to start looking from.
		/// </param>
		/// <param name="list">
		/// List the positions are added to.
		/// </param>
		/// <returns>
		/// Position found.
		/// </returns>
		protected int CalculateObjectArray( Parameter p, int position, ArrayList list )
		{
			// One position per occurrence, 1-based. Example: a 4-byte reference that occurs 3
			// times from offset 0 records 1, 5, 9.
			for ( int i = 0 ; i < p.Occurs ; i++ )
			{
				// Positions go to the list of the item whose positions are being calculated,
				// whichever nested parameter is walked.
				list.Add( position + 1 ) ;
				position += p.UsageLength ;
			}
			return position ;

		}
		/// <summary>
		/// Locates the positions of object references.
		/// </summary>
		protected void CalculateObjectPositions()
		{
			if ( m_dirty ) 
			{
				m_dirty = false ;
				// The list is rebuilt from empty; an empty result is turned into null so
				// HasObjects can check for null.
				m_listObjects = new ArrayList() ;
				if ( COBOL_TYPE.I2T_object_reference == this.CobType )
				{
					CalculateObjectArray( this, 0, m_listObjects ) ;
				}
				else if ( this.HasChildren )
				{
					int position = 0 ;
					WalkChildren( GetChildren(), ref position, m_listObjects ) ;
				}

				if ( 0 == m_listObjects.Count )
				{
					m_listObjects = null ;
				}
			}
		}

		/// <summary>
		/// Walks the group items defined in the group item.
		/// </summary>
		/// <param name="iter"></param>
		/// <param name="d"></param>
		/// <param name="o"></param>
		/// <returns>
		/// Returns whether to continue.
		/// </returns>
		public bool WalkDown( IEnumerator iter, GroupWalker d, object o )
		{
			if ( null != iter )
			{
				iter.Reset() ;
				while( iter.MoveNext() )
				{
					Parameter inner = iter.Current as Parameter ;
					// A group is given to the visitor before its children, so a walk sees items in
					// declaration order.
					if ( COBOL_TYPE.I2T_group == inner.CobType )
					{
						if ( d( inner, o ) == false )
						{
							return false ;
						}
						if ( inner.WalkDown( inner.GetChildren(), d, o ) == false )
						{
							return false ;
						}
					}
					else
					{
						if ( d( inner, o ) == false )
						{
							return false ;
						}
					}
				}
			}
			return true ;
		}

		/// <summary>
		/// Recursively walks tree to see if the parameter matches any children.
		/// </summary>
		/// <param name="iter">
		/// Enumerator.
		/// </param>
		/// <param name="position">
		/// The position a parameter currently is at.
		/// </param>
		/// <param name="list">
		/// List of object refs.
		/// </param>
		protected void WalkChildren( IEnumerator iter, ref int position, ArrayList list )
		{
			if ( null != iter )
			{
				iter.Reset() ;

				while( iter.MoveNext() )
				{
					// Each occurrence of a child is walked again, so a group repeated 2 times adds
					// its offsets twice. An object reference records all its occurrences at once.
					for ( int i = 0 ; i < ((Parameter)iter.Current).Occurs ; i++ )
					{
						Parameter inner = iter.Current as Parameter ;
						// A redefines shares the storage of an item before it, so it takes no room
						// of its own.
						if ( inner.Redefines )
						{
							break ;
						}
						if ( COBOL_TYPE.I2T_object_reference == inner.CobType )
						{
							position = CalculateObjectArray( inner, position, list ) ;
							break ;
						}
						else if ( COBOL_TYPE.I2T_group == inner.CobType )
						{
							// Nested groups move the shared position through ref, so offsets run
							// across the whole top-level layout.
							inner.WalkChildren( inner.GetChildren(), ref position, list ) ;
						}
						else
						{
							// Plain items add their single-item length each time.
							position = position + inner.UsageLength ;
						}
					}
				}
			}
		}

		#region property implementations

		/// <summary>
		/// The owning parameter.
		/// </summary>
		public Parameter Parent
		{
			get
			{
				return m_parent ;
			}
			set
			{
				m_parent = value ;
			}
		}
		
        /// <summary>
		/// Allows the adding of subdata items.
		/// </summary>
		/// <param name="p">
		/// The parameter to add as a child.
		/// </param>
		public void AddChild( Parameter p ) 
		{
			// Only group items may have children; anything else throws an invalid-argument status.
			if ( COBOL_TYPE.I2T_group != m_type )
			{
				Status st = new Status( INTEROP_ERROR_CODE.INTEROPER_INVALID_ARGUMENT) ;
				st.Throw() ;
			}
			if ( null == m_children )
			{
				m_children = new ArrayList() ;
			}
			m_children.Add( p ) ;
			p.Parent = this ;
			m_dirty = true ;
			// Every ancestor is marked dirty, so none keeps stale cached object positions.
			for ( Parameter ancestor = this.Parent ; null != ancestor ; ancestor = ancestor.Parent )
			{
				ancestor.m_dirty = true ;
			}
		}

		/// <summary>
		/// This method is used to generate the "usage" statement
		/// for COBOL, For example the definition of this parameter.
		/// </summary>
		/// <remarks>	
		/// You may not wish to use this method if display is not the
		/// target location for the definition of this parameter.
		/// </remarks>
		/// <returns>
		/// The "usage" string
		/// </returns>
		protected string GetUsage()
		{

			// Cached on first use; later changes to the item do not update it.
			if ( null == m_usage )
			{
				StringBuilder sbUsage = new StringBuilder( 64, 256 ) ;
				// If its a display item we localise to plain x.

				if ( IsPicXType )
				{
					sbUsage.Append( "pic x(" ) ;
					// Example: a 10-byte alphanumeric gives "pic x(10)". Occurs is left out on
					// this branch.
					sbUsage.Append( this.UsageLength.ToString() + ")" ) ;

				}
				else
				{
					switch ( this.CobType )
					{
						case COBOL_TYPE.I2T_object_reference:
							sbUsage.Append( "object reference" ) ;
							break ;
						case COBOL_TYPE.I2T_pointer:
							sbUsage.Append( "pointer") ;
							break ;
						case COBOL_TYPE.I2T_procedure_pointer  :
							sbUsage.Append( "procedure-pointer") ;
							break ;
						case COBOL_TYPE.I2T_BLL_cell :
						default:
							// Uses the length of one occurrence, so a 4-byte comp-5 gives "pic x(4)
							// comp-5".
							sbUsage.Append( "pic x("+this.UsageLength.ToString()+") " );
							switch ( this.CobType )
							{
									
								case COBOL_TYPE.I2T_comp :
									sbUsage.Append( "comp" ) ;
									break;
								case COBOL_TYPE.I2T_comp_1 :
									sbUsage.Append( "comp-1") ;
									break ;
								case COBOL_TYPE.I2T_comp_2 :
									sbUsage.Append( "comp-2") ;
									break;
								case COBOL_TYPE.I2T_comp_3 :
									sbUsage.Append( "comp-3") ;
									break;
								case COBOL_TYPE.I2T_comp_5 :
									sbUsage.Append( "comp-5") ;
									break ;
								case COBOL_TYPE.I2T_comp_6 :
									sbUsage.Append( "comp-6") ;
									break ;
								case COBOL_TYPE.I2T_comp_x :
									sbUsage.Append( "comp-x") ;
									break ;
							}
							break;
					}
					// Example: a 4-byte comp-5 with occurs 3 gives "pic x(4) comp-5 occurs 3".
					if ( 1 != Occurs )
					{
						sbUsage.Append( " occurs " + Occurs.ToString() ) ;
					}
				}
				m_usage = sbUsage.ToString() ;
			}
			return m_usage ;
		}
		/// <summary>
		/// Gets the usage of the item.
		/// </summary>
		public string Usage
		{
			get 
			{
				return GetUsage() ;
			}
		}
		/// <summary>
		/// Gets the signature of this parameter based on MF CDI.
		/// </summary>
		public string Signature
		{
			get 
			{
				if ( null == m_signature )
				{
					m_signature = GenerateSignature() ;
				}
				return m_signature ;
			}
		}

		/// <summary>
		/// Generates a mangled signature.
		/// </summary>
		/// <returns>
		/// String containing generated identifier.
		/// </returns>
		protected string GenerateSignature()
		{
			StringBuilder sig = new StringBuilder() ;
			// Pass by value
			if ( this.IsByValue )
			{
				sig.Append( "V_" ) ;
			}
			else
			{
				sig.Append( "R_" ) ;
				// Pass by reference X type
				if ( this.IsPicXType )
				{
					sig.Append( "P_" ) ;
					// By-reference display items are all encoded as "R_P_" with no length, so
					// their sizes do not tell signatures apart.
					return sig.ToString() ;
				}
			}
			if ( this.IsPicXType )
			{
				sig.Append( "P" ) ;
			}
			else
			{
				switch( CobType )
				{
					case COBOL_TYPE.I2T_comp_5 :
						sig.Append( "5" ) ;
						break;
					case COBOL_TYPE.I2T_comp_x :
						sig.Append( "X" ) ;
						break;
					case COBOL_TYPE.I2T_comp :
						sig.Append( "M" ) ;
						break ;
					case COBOL_TYPE.I2T_comp_1 :
						sig.Append( "1" ) ;
						break ;
					case COBOL_TYPE.I2T_comp_2 :
						sig.Append( "2" ) ;
						break ;
					case COBOL_TYPE.I2T_comp_3 :
						sig.Append( "3" ) ;
						break ;
					case COBOL_TYPE.I2T_comp_6 :
						sig.Append( "6" ) ;
						break ;
					case COBOL_TYPE.I2T_object_reference :
						sig.Append( "O" ) ;
						break ;
					case COBOL_TYPE.I2T_pointer :
						sig.Append( "R" ) ;
						break ;
					case COBOL_TYPE.I2T_procedure_pointer :
						sig.Append( "E" ) ;
						break ;
					case COBOL_TYPE.I2T_BLL_cell :
					case COBOL_TYPE.I2T_float :
					case COBOL_TYPE.I2T_group :
					default :
						sig.Append( "P" ) ;
						break ;
				}

			}

			// We need to append the length.
			sig.Append( "_" + this.Length.ToString() +"_" ) ;
			return sig.ToString() ;
		}

		/// <summary>
		/// Determines whether two parameters are equivalent.
		/// </summary>
		/// <param name="param">
		/// The param to check for equivalancy.
		/// </param>
		/// <returns>
		/// Boolean value.
		/// </returns>
		public bool Equivalent( Parameter param )
		{
			// Usage text is the only thing compared, so the name and the by-value flag do not
			// count.
			if ( this.Usage == param.Usage )
			{
				return true ;
			}
			return false ;
		}
		/// <summary>
		/// Checks for forwarded object parameter equivalency.
		/// Equal arity assumed.
		/// </summary>
		/// <param name="param">
		/// The Parameter to compare.
		/// </param>
		/// <returns>
		/// Boolean that returns true if object parameters are equal.
		/// </returns>
		public bool ObjectParamEquivalent( Parameter param )
		{
			bool bLeft = false ;
			bool bRight = false ;
			// Items with different reference layouts are not equivalent; items with no references
			// always are.
			if ( HasObjects != param.HasObjects )
			{
				return false ;
			}
			if ( HasObjects )
			{
				bool exit = false ;
				bool compResult = true ;
				IEnumerator iter_1 = this.GetObjectPositions() ;
				IEnumerator iter_2 = param.GetObjectPositions() ;
				iter_1.Reset() ;
				iter_2.Reset() ;
				while ( !exit )
				{
					bLeft = iter_1.MoveNext() ;
					bRight = iter_2.MoveNext() ;
					if ( bLeft && bRight )
					{
						if ( (int)iter_1.Current != (int)iter_2.Current )
						{
							exit = true ;
							compResult = false ;
						}
					}
					else
					{
						exit = true ;
					}

				}
				// When one list runs out first the lengths differ, so the layouts do not match.
				if ( bLeft != bRight )
				{
					compResult = false ;
				}
				return compResult ;
			}
			return true ;
		}

		/// <summary>
		/// Returns a hash code for the given parameter.
		/// In this case the usage and the name of the parameter.
		/// </summary>
		/// <returns>
		/// Integer hash value.
		/// </returns>
		public override int GetHashCode()
		{
			// Built from the same name and usage that Equals compares, so equal parameters hash
			// the same.
			return ( this.m_name + this.GetUsage() ).GetHashCode() ;
		}

		/// <summary>
		/// Hides Object.Equals rather than overriding it, so Hashtable and ArrayList.Contains use
		/// reference equality.
		/// </summary>
		public bool Equals( Parameter param )
		{
			return ( this.Name == param.Name && this.Equivalent( param ) ) ;
		}

		/// <summary>
		/// Returns true if real cobol type.
		/// </summary>
		public bool IsPicXType
		{
			get 
			{
				switch ( this.m_type )
				{
					case COBOL_TYPE.I2T_numeric_display :
					case COBOL_TYPE.I2T_alphanumeric :
					case COBOL_TYPE.I2T_alphanumeric_just :
					case COBOL_TYPE.I2T_alphabetic_just :
					case COBOL_TYPE.I2T_edited_numeric :
					case COBOL_TYPE.I2T_edited_alphabetic :
					// Groups count as display data, so a group's signature and usage do not
					// describe its children.
					case COBOL_TYPE.I2T_group :
					case COBOL_TYPE.I2T_dbcs :
					case COBOL_TYPE.I2T_dbcs_edited :
						return true ;
					default :
						return false ;
				}
			}
		}

		/// <summary>
		/// Determines if the item is a by value parameter.
		/// </summary>
		public bool IsByValue
		{
			get 
			{
				return m_bByVal ;
			}
		}
		/// <summary>
		/// Gets the length of the item (taking into account array ).
		/// </summary>
		public int Length
		{
			get 
			{
				if ( !this.Redefines )
				{
					// Example: 4 bytes with occurs 3 gives 12; a redefines gives 0 so it adds no
					// size.
					return (m_length * m_occurs) ;
				}
				return 0 ;
			}
		}
		/// <summary>
		/// Gets the length of an individual item of this type.
		/// </summary>
		public int UsageLength
		{
			get 
			{
				return m_length ;
			}
		}
		/// <summary>
		/// Returns the actual name of the parameter.
		/// </summary>
		public string Name
		{
			get 
			{
				return m_name ;
			}
		}
		/// <summary>
		/// Gets the Cobol type of the parameter.
		/// </summary>
		public COBOL_TYPE CobType
		{
			get 
			{
				return m_type ;
			}
		}

		/// <summary>
		/// Determines if this is a group containing object references.
		/// </summary>
		public bool HasObjects
		{
			get 
			{
				if ( m_dirty )
				{
					CalculateObjectPositions() ;
				}
				return null != m_listObjects ;
			}
		}
		/// <summary>
		/// Determines if this item has child items.
		/// </summary>
		public bool HasChildren
		{
			get 
			{
				return null != m_children ;
			}
		}
		/// <summary>
		/// Returns if is a group containing stuff than contains hasObject.
		/// </summary>
		/// <returns>
		/// Enumerator of all children.
		/// </returns>
		public IEnumerator GetChildren()
		{
			if ( this.HasChildren )
			{
				return m_children.GetEnumerator() ;
			}
			return null ;
		}


		/// <summary>
		/// Retrieves the object positions map for this item.
		/// </summary>
		/// <returns>
		/// An iterator of ints, representing the index of positions in reference to parent object ( nested groups are squashed ).
		/// </returns>
		public IEnumerator GetObjectPositions()
		{
			if ( this.HasObjects )
			{
				CalculateObjectPositions() ;
				return m_listObjects.GetEnumerator() ;
			}
			return null ;
		}
        
		/// <summary>
		/// Walks Up the tree to the top to find the parent.
		/// </summary>
		/// <param name="p">
		/// The parameter to start going up looking for a parent.
		/// </param>
		/// <returns>
		/// A Parameter, either the top parameter or a lower level group.
		/// </returns>
		protected Parameter WalkParents( Parameter p )
		{
			if ( null != p.Parent  )
			{
				return WalkParents( p.Parent ) ;
			}
			return p ;
		}

		/// <summary>
		/// Finds A parameter, from the ultimate perspective, simply calls find on the ultimate ancestor.
		/// </summary>
		/// <param name="name">
		/// The name to find.
		/// </param>
		/// <returns>
		/// A parameter corresponding to the name.
		/// </returns>
		public Parameter Find(  string name )
		{
			// Name matching ignores case here and in FindHelper.
			if ( name.ToUpper() == this.Name.ToUpper() )
			{
				return this ;
			}
			if ( !this.HasChildren )
			{
				return null ;
			}
			// Reset before each search so a match from an earlier call is not returned.
			m_foundParam = null ;

			GroupWalker fn = new GroupWalker ( FindHelper ) ;
			WalkDown( this.GetChildren(), fn, name.ToUpper() ) ;
			return m_foundParam;
		}
		/// <summary>
		/// Find the position of a parameter int he current chain.
		/// A 1 is returned if this is the anchor of the chain.
		/// </summary>
		/// <param name="p">
		/// The parameter to locate.
		/// </param>
		/// <returns>The position of p in this linkage or 0. </returns>
		public int Locate(Parameter p )
		{
			if ( p.Equals( this ) )
			{
				return 1 ;
			}

			// The counter is 1-based and adds the full Length of each leaf before the match. A walk
			// that runs to the end found no match.
			m_posCounter = 1 ;
			GroupWalker fn = new GroupWalker( LocateHelper ) ;
			if ( WalkDown( this.GetChildren(), fn, p ) )
			{
				return 0 ;
			}

			return m_posCounter ;
		}

		/// <summary>
		/// Returns whether the parameter is a redefine or not.
		/// </summary>
		public bool Redefines
		{
			get 
			{
				return m_redefines;
			}
		}
		/// <summary>
		/// The number of occurs for the item.
		/// </summary>
		public int Occurs
		{
			get 
			{
				return m_occurs ;
			}
		}

		/// <summary>
		/// Internal helper for walking tree when doing find.
		/// </summary>
		/// <param name="p">
		/// Item being visited.
		/// </param>
		/// <param name="o">
		/// The search arg.
		/// </param>
		/// <returns>
		/// To continue or not. True to continue.
		/// </returns>
		protected bool FindHelper( Parameter p, object o )
		{
			if (p.Name.ToUpper() == (string) o )
			{
				m_foundParam = p ;
				// Returning false stops the walk at the first match.
				return false ;
			}
			return true ;
		}

		/// <summary>
		/// Helper to increment position counter for locating a parameter.
		/// </summary>
		/// <param name="p">
		/// The parameter being visited.
		/// </param>
		/// <param name="o">
		/// The search arg.
		/// </param>
		/// <returns>
		/// To continue or not (True to continue).
		/// </returns>
		protected bool LocateHelper(Parameter p, object o )
		{
			Parameter target = (Parameter)o ;
			if ( p.Equals( target ) )
			{
				return false ;
			}
			if ( !p.HasChildren )
			{
				m_posCounter += p.Length ;
			}
			else
			{
				// The walk counts a group's leaves once, so a group that does not hold the item
				// adds the rest of its length: its further occurrences, or less for a redefines.
				Parameter up = target.Parent ;
				while ( null != up && !up.Equals( p ) )
				{
					up = up.Parent ;
				}
				if ( null == up )
				{
					m_posCounter += p.Length - p.UsageLength ;
				}
			}
			return true;
		}

		/// <summary>
		/// Retrieves the ultimate anscestor of a given parameter.
		/// </summary>
		/// <returns>
		/// A parameter which is the ultimate anscestor.
		/// </returns>
		public Parameter UltimateAncestor()
		{
			// Recursion follows Parent links, so a parent chain that loops back on itself would
			// overflow the stack.
			return WalkParents( this ) ;
		}
		#endregion
	}
}
