using System;
using System.Collections;
namespace Dalriza
{
	/// <summary>
	/// ArrayList that carries the type of element it is meant to hold.
	/// </summary>
	[Serializable] 
	public class StrictArrayList : ArrayList
	{
		#region Private Variables

		/// <summary>
		/// Type of element in this collection.
		/// </summary>
		private Type mElementType = null;

		/// <summary>
		/// Whether only unique elements are wanted.
		/// </summary>
		private bool mCheckUniqueElements = false;

		#endregion

		#region Constructors
		/// <summary>
		/// Takes only one argument, ElementType
		/// </summary>
		public StrictArrayList(Type pElementType) : base()
		{
			// The element type and uniqueness flag are only stored here; Add and Insert are
			// inherited unchanged, so neither is enforced by this class.
			mElementType = pElementType;
		}
		/// <summary>
		/// Takes 2 parameters, ElementType and ICollection
		/// </summary>
		public StrictArrayList(Type pElementType, ICollection pICollection)
		{
			// The type is set before copying so any Add override could already see it.
			mElementType = pElementType;
			foreach (Object temp in pICollection)
				Add(temp);
		}
		/// <summary>
		/// Takes 2 parameters, ElementType and initialCapacity
		/// </summary>
		public StrictArrayList(Type pElementType,int pInitialCapacity) : base(pInitialCapacity)
		{
			mElementType = pElementType;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Used to check for unique elements.
		/// </summary>
		public bool CheckUniqueElements
		{
			get{return mCheckUniqueElements;}
			set{mCheckUniqueElements = value;}
		}
		/// <summary>
		/// Used to get or set the ElementType for this list
		/// </summary>
		public Type ElementType 
		{
			get{return mElementType;}
			set{mElementType = value;}
		}
		#endregion
	}
}
