using QuabeVex.Interop.Utility;

namespace QuabeVex.Interop.DB
{
	/// <summary>
	/// Summary description for SignatureDiscriminator.
	/// </summary>
	public class SignatureDiscriminator
	{
		// internal variable containing discriminator
		protected Parameter m_discriminator ;

		// Owner of discriminator field.
		protected CallSignature m_owner = null ;

		// Location of discriminator.
		protected int m_location = 0 ;

		// Length of discriminator.
		protected int m_length = 0 ;

		public SignatureDiscriminator( CallSignature owner )
		{
			m_owner = owner ;
		}

		/// <summary>
		/// Sets the descriminator field.
		/// </summary>
		public Parameter DiscriminatorField 
		{
			get 
			{
				return m_discriminator ;
			}
			set
			{
				// Length is taken from the item passed in, before it is swapped for its top-level
				// group, so it stays the length of the subfield itself.
				m_length = value.Length ;
				m_discriminator = value.UltimateAncestor() ;
				// The location is only computed when the top-level group is one of the owner's
				// parameters; otherwise it keeps its previous value, zero on a fresh instance.
				if ( m_owner.ContainsParameter( m_discriminator ) )
				{
					// Locate returns 1 when the field is the top-level item itself, so the
					// location is 1-based.
					m_location = m_discriminator.Locate( value ) ; 
				}
			}
		}

		/// <summary>
		/// Get the index of the discriminator.
		/// </summary>
		public int StartDiscriminator  
		{
			get 
			{
				return m_location ;
			}
		}
		
		/// <summary>
		/// Get the length of the discriminator.
		/// </summary>
		public int LengthDiscriminator 
		{
			get 
			{
				return m_length ;
			}
		}
	}
}
