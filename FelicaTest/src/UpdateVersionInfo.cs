/*
 * Three-part version number built from an "a.b.c" string or from JSON, and ordered field by field
 * with major first. Every comparison operator goes through CompareTo, and Equals and GetHashCode
 * agree with ==, so equal versions hash alike.
 */
using System;
using System.Collections.Generic;

namespace FelicaTest
{
    public struct UpdateVersionInfo : IComparable<UpdateVersionInfo>
    {
        public readonly int MajorVersion;
        public readonly int MinorVersion;
        public readonly int Revision;

        /// <summary>
        /// バージョン文字列からバージョン情報を構築する
        /// </summary>
        public static UpdateVersionInfo FromVersionString(string version)
        {
            var versionFields = version.Split('.');
            return new UpdateVersionInfo(int.Parse(versionFields[0]), int.Parse(versionFields[1]), int.Parse(versionFields[2]));
        }

        /// <summary>
        /// JSONからバージョン情報を構築する
        /// </summary>
        public static UpdateVersionInfo FromJson(string json)
        {
            // The deserializer yields integers as long, so each value is unboxed to long before
            // narrowing; a direct (int) unbox would throw InvalidCastException. small_version
            // becomes Revision.
            var info = MiniJSON.Json.Deserialize(json) as IDictionary<string, object>;
            return new UpdateVersionInfo((int)(long)info["major_version"],
                                         (int)(long)info["minor_version"],
                                         (int)(long)info["small_version"]);
        }

        private UpdateVersionInfo(int majorVersion, int minorVersion, int revision)
        {
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
            Revision = revision;
        }

        /// <summary>
        /// Fields compare as integers, not text. For example, 1.10.0 against 1.9.5 is decided at
        /// the minor field, where 10 &gt; 9, so 1.10.0 is newer.
        /// </summary>
        public int CompareTo(UpdateVersionInfo info)
        {
            int majorComp = MajorVersion.CompareTo(info.MajorVersion);
            if (majorComp != 0) {
                return majorComp;
            } else {
                int minorComp = MinorVersion.CompareTo(info.MinorVersion);
                if (minorComp != 0) {
                    return minorComp;
                } else {
                    int revisionComp = Revision.CompareTo(info.Revision);
                    if (revisionComp != 0) {
                        return revisionComp;
                    } else {
                        return 0;
                    }
                }
            }
        }

        public override string ToString()
        {
            return String.Format("{0}.{1}.{2}", MajorVersion, MinorVersion, Revision);
        }

        public static bool operator <(UpdateVersionInfo x, UpdateVersionInfo y) { return x.CompareTo(y) < 0; }
        /// <summary>
        /// &gt; and &gt;= swap their operands and reuse &lt; and &lt;=.
        /// </summary>
        public static bool operator >(UpdateVersionInfo x, UpdateVersionInfo y) { return y < x; }
        public static bool operator <=(UpdateVersionInfo x, UpdateVersionInfo y) { return x.CompareTo(y) <= 0; }
        public static bool operator >=(UpdateVersionInfo x, UpdateVersionInfo y) { return y <= x; }
        public static bool operator ==(UpdateVersionInfo x, UpdateVersionInfo y) { return x.CompareTo(y) == 0; }
        public static bool operator !=(UpdateVersionInfo x, UpdateVersionInfo y) { return !(x == y); }
        
        /// 
        /// 以下はコンパイラをごまかすためのオーバーライド
        /// 
        public override bool Equals(object obj)
        {
            // null, or a boxed value of any other type, is never equal.
            if(obj == null || !this.GetType().Equals(obj.GetType())) {
                return false;
            }
            else {
                return this.CompareTo((UpdateVersionInfo)obj) == 0;
            }
        }

        public override int GetHashCode()
        {
            // For example, 1.2.3 packs to 16777216 + 512 + 3 = 16777731.
            return MajorVersion << 24 | MinorVersion << 8 | Revision;
        }
    }
}
