namespace Jaltevio.PointClouds;

using Jaltevio.System;

/// <summary>
/// The part of PointCloudsShader that the engine held: the code of the shader.
/// </summary>
public partial class PointCloudsShader
{
    private string m_shaderCode;
    private IExtendedPropertyDictionary m_extendedProperties;

    public virtual string ShaderCode
    {
        get { return m_shaderCode; }
        set { m_shaderCode = value; }
    }

    /// <summary>
    /// A new shader of the same code.
    /// </summary>
    public virtual unsafe object Clone()
    {
        PointCloudsShader clone = new PointCloudsShader((Jaltevio.System.Template.NativeHandleB*)null);
        clone.m_shaderCode = m_shaderCode;
        return clone;
    }

    public virtual IExtendedPropertyDictionary ExtendedProperties
    {
        get
        {
            if (m_extendedProperties == null)
            {
                m_extendedProperties = new ExtendedPropertyDictionary();
            }
            return m_extendedProperties;
        }
    }

    public virtual bool ExtendedPropertyExists(LIString name)
    {
        return m_extendedProperties != null && m_extendedProperties.ContainsKey(name);
    }
}
