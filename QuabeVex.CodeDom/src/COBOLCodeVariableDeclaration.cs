using System.CodeDom;
using System.Collections;

namespace QuabeVex.CodeDom
{
	/// <summary>
    /// Represents a COBOL data declaration in a <see cref="CodeStatement"/>.
    /// </summary>
	public class COBOLCodeVariableDeclaration : CodeVariableDeclarationStatement
	{
		/// <summary>
		/// Contains the child <see cref="CodeVariableDeclarationStatement"/>s
		/// when <see cref="IsGroup"/> is <b>true</b>.
		/// </summary>
		protected ArrayList m_children;

		#region constructors
		/// <summary>
		/// Initializes a new instance of the 
		/// <see cref="COBOLCodeVariableDeclaration"/> class using the specified 
		/// data type and name.
		/// </summary>
		/// <param name="ctr">The <see cref="CodeTypeReference"/> of the 
		/// data item to declare.
		/// </param>
		/// <param name="name">The name of the data item to declare.</param>
		public COBOLCodeVariableDeclaration(CodeTypeReference ctr, string name)
			: base(ctr, name)
		{
		}

		/// <summary>
		/// Initializes a new instance of the 
		/// <see cref="COBOLCodeVariableDeclaration"/> class using the specified 
		/// data type and name.
		/// </summary>
		/// <param name="type">A data type name of the data item to declare.
		/// </param>
		/// <param name="name">The name of the field to declare.</param>
		public COBOLCodeVariableDeclaration(string type, string name)
			: base(type, name)
		{
		}
		#endregion constructors

		#region public members
		/// <summary>
		/// Returns <b>true</b> when <see cref="COBOLCodeVariableDeclaration"/>
		/// declares a group data name, otherwise returns <b>false</b>.
		/// </summary>
		public bool IsGroup
		{
			// A declaration becomes a group only once AddChild has run; there is no way to remove
			// children or turn a group back into an elementary item.
			get { return !(null == m_children);}
		}

		/// <summary>
		/// Appends a <see cref="CodeVariableDeclarationStatement"/> to the list
		/// of child data names.
		/// </summary>
		/// <param name="ccvd">A <see cref="CodeVariableDeclarationStatement"/>.
		/// </param>
		public void AddChild(CodeVariableDeclarationStatement ccvd)
		{
			if (null == m_children)
			{
				m_children = new ArrayList();
				// The flag is added only when the list is first created, so repeated AddChild
				// calls never hit a duplicate key in UserData.
				this.UserData.Add("COBOLData", true);
			}
			// Children keep their insertion order, and GetChildren yields them in that order.
			m_children.Add(ccvd);

		}

		/// <summary>
		/// Returns an <see cref="IEnumerator"/> for the list of child data
		/// names.
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetChildren()
		{
			// This throws when IsGroup is false, because the list is only created by AddChild;
			// check IsGroup first.
			return m_children.GetEnumerator();
		}
		#endregion public members
	}
}
