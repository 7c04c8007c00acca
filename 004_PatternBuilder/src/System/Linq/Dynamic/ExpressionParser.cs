namespace System.Linq.Dynamic
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using PatternBuilder.Log;

    internal sealed class ExpressionParser
    {
		private IEnumerable<Type> GetParentTypes(Type type)
		{
			// This runs only when enumeration starts, because the method is an iterator; null
			// yields an empty sequence.
			if (type == null)
				yield break;

			// The type itself comes first, then each base type up to object.
			yield return type;

			// Возвращаем последовательно все типы родители, пока не наткнемся на последний родительский тип - object.
			for (var t = type.BaseType; t != null; t = t.BaseType)
				yield return t;
		}
    }
}
