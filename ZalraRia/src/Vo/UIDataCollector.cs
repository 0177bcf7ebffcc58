using System;
using System.Collections.Specialized;
using System.Text;
using ZalraRia.Utility;
using System.Reflection;

namespace ZalraRia.Vo
{
    /// <summary>
    /// 컨테이너와 Service 간의 데이터 전송을 위한 데이터 뭉치
    /// </summary>
    public class UIDataCollector : NameValueCollection
    {
        /// <summary>
        /// indexer
        /// </summary>
        /// <param name="name">컬렉션 이름.</param>
        /// <returns>컬렉션값.</returns>
        public new string this[string name]
        {
            get
            {
                // For a name added more than once, NameValueCollection returns all its values
                // joined with commas, e.g. "1,2".
                return base[name];
            }
            set
            {
                // Only values set through this indexer are filtered; Add stores values unchanged,
                // and because this indexer hides the base one, assignments made through a
                // NameValueCollection reference are not filtered.
                base[name] = StringEx.ReplaceInjectionPatterns(value);
            }
        }

        /// <summary>
        /// indexer overloading
        /// </summary>
        /// <param name="name">컬렉션 이름.</param>
        /// <param name="defValue">컬렉션값이 NULL일때 리턴하는 기본값.</param>
        /// <returns>컬렉션값 또는 파라미터의 기본값.</returns>
        public string this[string name, string defValue]
        {
            get
            {
                if (this[name] == null)
                {
                    return defValue;
                }
                else
                {
                    return this[name];
                }
            }
        }

        /// <summary>
        /// indexer overloading
        /// </summary>
        /// <param name="name">컬렉션 이름.</param>
        /// <param name="type">return type</param>
        /// <param name="defValue">컬렉션값이 NULL일때 리턴하는 기본값.</param>
        /// <returns>컬렉션값 또는 파라미터의 기본값.</returns>
        public object this[string name, Type type, object defValue]
        {
            get 
            {
                if (this[name] == null)
                {
                    return defValue;
                }
                else 
                {
                    // An empty string is not null, so it is converted rather than defaulted;
                    // Convert.ChangeType uses the current culture and throws FormatException on
                    // text it cannot parse.
                    return Convert.ChangeType(this[name], type);
                }
            }
        }

        /// <summary>
        /// 컬렉션 추가.
        /// </summary>
        /// <param name="name">컬렉션 이름.</param>
        /// <param name="value">컬렉션값. string 타입.</param>
        public void Add(string name, string value)
        {
            base.Add(name, value);
        }

        /// <summary>
        /// 컬렉션 추가.
        /// </summary>
        /// <param name="name">컬렉션 이름.</param>
        /// <param name="value">컬렉션값. object 타입.</param>
        public void Add(string name, object value)
        {
            // value must not be null, since ToString is called on it.
            base.Add(name, value.ToString());
        }

        /// <summary>
        /// 바인딩 파라미터들을 string으로 변환
        /// </summary>
        /// <returns>string으로 변환된 바인딩 파라미터들</returns>
        public override string ToString()
        {
            StringBuilder collectionValue = new StringBuilder();

            // The enumerator yields keys; each key becomes one line "@key : [value] ", e.g. "@id :
            // [7] ".
            System.Collections.IEnumerator collectionEnum = this.GetEnumerator();

            while (collectionEnum.MoveNext())
            {
                collectionValue.AppendFormat("@{0} : [{1}] " + Environment.NewLine,
                                             collectionEnum.Current.ToString(),
                                             this[collectionEnum.Current.ToString()]);
            }

            return collectionValue.ToString();
        }

        /// <summary>
        /// 해당 제네릭 타입으로 바인딩 처리된 객체를 반환
        /// </summary>
        /// <typeparam name="T">객체의 타입</typeparam>
        /// <returns></returns>
        public T GetBindEntity<T>()
        {
            // T must have a public parameterless constructor; otherwise GetConstructor returns
            // null and Invoke throws.
            T bindEntity = (T)typeof(T).GetConstructor(Type.EmptyTypes).Invoke(null);

            this.BindEntity(bindEntity);

            return bindEntity;
        }
        
        /// <summary>
        /// 해당 제네릭 타입의 객체에(값참조형태) 바인딩 처리
        /// </summary>
        /// <typeparam name="T">객체의 타입</typeparam>
        /// <param name="entity">값참조를 위한 동적 생성된 객체</param>
        public void BindEntity<T>(T entity)
        {
            PropertyInfo[] objInfo = entity.GetType().GetProperties();

            foreach (PropertyInfo property in objInfo)
            {
                // DateTime properties and null or empty values are skipped, so those properties
                // keep their current values. A matching property must be writable, and
                // Convert.ChangeType throws InvalidCastException for Nullable property types.
                if (this[property.Name] != null &&
                    property.PropertyType != typeof(DateTime) &&
                    string.IsNullOrEmpty(this[property.Name]) != true)
                {
                    entity.GetType().GetProperty(property.Name).SetValue(
                            entity,
                            Convert.ChangeType(this[property.Name], property.PropertyType),
                            null);
 
                }
            }
        }

    }
}
