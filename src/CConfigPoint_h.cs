/*
 * Declares an interface for nodes that list their child nodes, a list type of GlobalizedObject
 * items, and a node holding one named GlobalizedObject whose GetNodes returns null.
 */
namespace P6LibDLL
{
	public interface IConfigPoint
	{
		System.Collections.Generic.List<IConfigPoint> GetNodes();
	}
	
	[System.Reflection.DefaultMember("Item")]
	
	public class CConfigCollection : System.Collections.Generic.List<GlobalizedObject>
	{
	}
	
	public class CConfigPoint : IConfigPoint
	{
		public GlobalizedObject point;
		public CConfigPoint()
		{
			point = new GlobalizedObject();
			point.Name = "Alex";
		}
		public virtual System.Collections.Generic.List<IConfigPoint> GetNodes()
		{
			return null;
		}
	}
}
