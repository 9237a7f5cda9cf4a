/*
 * Numbers the COBOL data kinds a parameter can have, from display numerics to double-byte items.
 */
namespace QuabeVex.Interop.DB
{
    /// <summary>
    /// Data type of the parameter
    /// </summary>
    public enum COBOL_TYPE
    {
        I2T_numeric_display = 0,
        I2T_comp,
        I2T_comp_5,
        I2T_comp_x,
        I2T_pointer,
        I2T_BLL_cell,
        I2T_procedure_pointer,
        I2T_index,
        I2T_alphanumeric,
        I2T_alphanumeric_just,
        I2T_alphabetic,
        I2T_alphabetic_just,
        I2T_edited_numeric,
        I2T_edited_alphabetic,
        I2T_edited_alphanumeric,
        /// <summary>
        /// Explicit values fix the numbering: members above run 0 to 14, none takes 15, and members
        /// from here run 16 to 24.
        /// </summary>
        I2T_comp_1 = 16,
        I2T_comp_2,
        I2T_comp_3,
        I2T_float = 19,
        I2T_group,
        I2T_comp_6,
        I2T_object_reference,
        I2T_dbcs,
        I2T_dbcs_edited
    }
}
