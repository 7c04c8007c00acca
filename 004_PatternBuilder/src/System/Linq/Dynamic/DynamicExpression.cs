/*
 * Static entry points that turn an expression string into an expression tree or a lambda through
 * ExpressionParser. They also obtain runtime-built types for a list of named, typed properties
 * from the shared ClassFactory instance. DynamicProperty is the immutable name and type pair those
 * types are built from.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Reflection.Emit;

namespace System.Linq.Dynamic
{
    public static class DynamicExpression
    {
        public static Expression Parse(Type resultType, string expression, params object[] values)
        {
            var parser = new ExpressionParser(null, expression, values);
            return parser.Parse(resultType);
        }
        public static LambdaExpression ParseLambda(Type itType, Type resultType, string expression, params object[] values)
        {
            return ParseLambda(new ParameterExpression[] { Expression.Parameter(itType, "") }, resultType, expression, values);
        }
        public static LambdaExpression ParseLambda(ParameterExpression[] parameters, Type resultType, string expression, params object[] values)
        {
            var parser = new ExpressionParser(parameters, expression, values);
            // The parser gets the same parameter objects that become the lambda's parameters, so
            // any references to them in the parsed body bind to this lambda.
            return Expression.Lambda(parser.Parse(resultType), parameters);
        }
        public static Expression<Func<T, S>> ParseLambda<T, S>(string expression, params object[] values)
        {
            // The cast holds because Expression.Lambda, given one parameter of type T and a body
            // of type S, builds an Expression<Func<T, S>>.
            return (Expression<Func<T, S>>)ParseLambda(typeof(T), typeof(S), expression, values);
        }

        public static Type CreateClass(params DynamicProperty[] properties)
        {
            return ClassFactory.Instance.GetDynamicClass(properties);
        }

        public static Type CreateClass(IEnumerable<DynamicProperty> properties)
        {
            return ClassFactory.Instance.GetDynamicClass(properties);
        }
    }
    public class DynamicProperty
    {
        string name;
        Type type;

        public DynamicProperty(string name, Type type)
        {
            // Both arguments are required; a null for either throws before any field is set.
            if (name == null) throw new ArgumentNullException("name");
            if (type == null) throw new ArgumentNullException("type");
            this.name = name;
            this.type = type;
        }

        public string Name
        {
            get { return name; }
        }

        public Type Type
        {
            get { return type; }
        }
    }
}
