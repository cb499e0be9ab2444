using System.Collections.Generic;

namespace JallaLio.Flipchart
{
    /// <summary>
    /// A property value as read from an object file.
    /// </summary>
    public class AsVariant
    {
        public object m_Object;
    }

    /// <summary>
    /// One property of an object: its id in the owning type's property table, and its value.
    /// </summary>
    public class AsProperty
    {
        public short m_Id;
        public AsVariant m_Variant;
    }

    /// <summary>
    /// The object an object is connected to, when m_HasConnectionObject is set.
    /// </summary>
    public class AsConnection
    {
        public bool m_HasConnectionObject;
        public int m_ObjectId;
        public short m_ObjectTypeId;
    }

    public class AsObject
    {
        public int m_ObjectId;
        public short m_TypeId;
        public AsNode m_Reference;
        public List<AsProperty> m_PropertyArray = new List<AsProperty>();
        public AsConnection m_Connection;
    }

    public class AsResourceRegister : AsObject
    {
    }

    public class AsInk : AsObject
    {
    }

    public class AsOrigin : AsObject
    {
    }

    public class AsTransform : AsObject
    {
    }

    public class AsLabel : AsObject
    {
    }
}
