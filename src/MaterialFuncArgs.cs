/*
 * Carries a material function type, material index and shader parameter table.
 */
using System.Collections;

public class MaterialFuncArgs
{
    public MaterialFuncType funcType;
    public int materialIndex;
    public Hashtable shaderParams;
}
