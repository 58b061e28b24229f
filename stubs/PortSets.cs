// Stand-in for the concurrency runtime: port sets of 2 to 16 item types, each with a Post
// for every type. Generated in one pattern.
namespace Microsoft.Ccr.Core
{
    public class PortSet<T0, T1> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1)) { }
        public void Post(T0 item) { ((Port<T0>)Ports[0]).Post(item); }
        public void Post(T1 item) { ((Port<T1>)Ports[1]).Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1> portSet) { return (Port<T0>)portSet.Ports[0]; }
        public static implicit operator Port<T1>(PortSet<T0, T1> portSet) { return (Port<T1>)portSet.Ports[1]; }
    }

    public class PortSet<T0, T1, T2> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1), typeof(T2)) { }
        public void Post(T0 item) { ((Port<T0>)Ports[0]).Post(item); }
        public void Post(T1 item) { ((Port<T1>)Ports[1]).Post(item); }
        public void Post(T2 item) { ((Port<T2>)Ports[2]).Post(item); }
    }

    public class PortSet<T0, T1, T2, T3> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3)) { }
        public void Post(T0 item) { ((Port<T0>)Ports[0]).Post(item); }
        public void Post(T1 item) { ((Port<T1>)Ports[1]).Post(item); }
        public void Post(T2 item) { ((Port<T2>)Ports[2]).Post(item); }
        public void Post(T3 item) { ((Port<T3>)Ports[3]).Post(item); }
    }

    public class PortSet<T0, T1, T2, T3, T4> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4)) { }
        public void Post(T0 item) { ((Port<T0>)Ports[0]).Post(item); }
        public void Post(T1 item) { ((Port<T1>)Ports[1]).Post(item); }
        public void Post(T2 item) { ((Port<T2>)Ports[2]).Post(item); }
        public void Post(T3 item) { ((Port<T3>)Ports[3]).Post(item); }
        public void Post(T4 item) { ((Port<T4>)Ports[4]).Post(item); }
    }

    public class PortSet<T0, T1, T2, T3, T4, T5> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5)) { }
        public void Post(T0 item) { ((Port<T0>)Ports[0]).Post(item); }
        public void Post(T1 item) { ((Port<T1>)Ports[1]).Post(item); }
        public void Post(T2 item) { ((Port<T2>)Ports[2]).Post(item); }
        public void Post(T3 item) { ((Port<T3>)Ports[3]).Post(item); }
        public void Post(T4 item) { ((Port<T4>)Ports[4]).Post(item); }
        public void Post(T5 item) { ((Port<T5>)Ports[5]).Post(item); }
    }

    public class PortSet<T0, T1, T2, T3, T4, T5, T6> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6)) { }
        public void Post(T0 item) { ((Port<T0>)Ports[0]).Post(item); }
        public void Post(T1 item) { ((Port<T1>)Ports[1]).Post(item); }
        public void Post(T2 item) { ((Port<T2>)Ports[2]).Post(item); }
        public void Post(T3 item) { ((Port<T3>)Ports[3]).Post(item); }
        public void Post(T4 item) { ((Port<T4>)Ports[4]).Post(item); }
        public void Post(T5 item) { ((Port<T5>)Ports[5]).Post(item); }
        public void Post(T6 item) { ((Port<T6>)Ports[6]).Post(item); }
    }

    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7)) { }
        public void Post(T0 item) { ((Port<T0>)Ports[0]).Post(item); }
        public void Post(T1 item) { ((Port<T1>)Ports[1]).Post(item); }
        public void Post(T2 item) { ((Port<T2>)Ports[2]).Post(item); }
        public void Post(T3 item) { ((Port<T3>)Ports[3]).Post(item); }
        public void Post(T4 item) { ((Port<T4>)Ports[4]).Post(item); }
        public void Post(T5 item) { ((Port<T5>)Ports[5]).Post(item); }
        public void Post(T6 item) { ((Port<T6>)Ports[6]).Post(item); }
        public void Post(T7 item) { ((Port<T7>)Ports[7]).Post(item); }
    }

    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8)) { }
        public void Post(T0 item) { ((Port<T0>)Ports[0]).Post(item); }
        public void Post(T1 item) { ((Port<T1>)Ports[1]).Post(item); }
        public void Post(T2 item) { ((Port<T2>)Ports[2]).Post(item); }
        public void Post(T3 item) { ((Port<T3>)Ports[3]).Post(item); }
        public void Post(T4 item) { ((Port<T4>)Ports[4]).Post(item); }
        public void Post(T5 item) { ((Port<T5>)Ports[5]).Post(item); }
        public void Post(T6 item) { ((Port<T6>)Ports[6]).Post(item); }
        public void Post(T7 item) { ((Port<T7>)Ports[7]).Post(item); }
        public void Post(T8 item) { ((Port<T8>)Ports[8]).Post(item); }
    }

    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8), typeof(T9)) { }
        public void Post(T0 item) { ((Port<T0>)Ports[0]).Post(item); }
        public void Post(T1 item) { ((Port<T1>)Ports[1]).Post(item); }
        public void Post(T2 item) { ((Port<T2>)Ports[2]).Post(item); }
        public void Post(T3 item) { ((Port<T3>)Ports[3]).Post(item); }
        public void Post(T4 item) { ((Port<T4>)Ports[4]).Post(item); }
        public void Post(T5 item) { ((Port<T5>)Ports[5]).Post(item); }
        public void Post(T6 item) { ((Port<T6>)Ports[6]).Post(item); }
        public void Post(T7 item) { ((Port<T7>)Ports[7]).Post(item); }
        public void Post(T8 item) { ((Port<T8>)Ports[8]).Post(item); }
        public void Post(T9 item) { ((Port<T9>)Ports[9]).Post(item); }
    }

    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8), typeof(T9), typeof(T10)) { }
        public void Post(T0 item) { ((Port<T0>)Ports[0]).Post(item); }
        public void Post(T1 item) { ((Port<T1>)Ports[1]).Post(item); }
        public void Post(T2 item) { ((Port<T2>)Ports[2]).Post(item); }
        public void Post(T3 item) { ((Port<T3>)Ports[3]).Post(item); }
        public void Post(T4 item) { ((Port<T4>)Ports[4]).Post(item); }
        public void Post(T5 item) { ((Port<T5>)Ports[5]).Post(item); }
        public void Post(T6 item) { ((Port<T6>)Ports[6]).Post(item); }
        public void Post(T7 item) { ((Port<T7>)Ports[7]).Post(item); }
        public void Post(T8 item) { ((Port<T8>)Ports[8]).Post(item); }
        public void Post(T9 item) { ((Port<T9>)Ports[9]).Post(item); }
        public void Post(T10 item) { ((Port<T10>)Ports[10]).Post(item); }
    }

    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8), typeof(T9), typeof(T10), typeof(T11)) { }
        public void Post(T0 item) { ((Port<T0>)Ports[0]).Post(item); }
        public void Post(T1 item) { ((Port<T1>)Ports[1]).Post(item); }
        public void Post(T2 item) { ((Port<T2>)Ports[2]).Post(item); }
        public void Post(T3 item) { ((Port<T3>)Ports[3]).Post(item); }
        public void Post(T4 item) { ((Port<T4>)Ports[4]).Post(item); }
        public void Post(T5 item) { ((Port<T5>)Ports[5]).Post(item); }
        public void Post(T6 item) { ((Port<T6>)Ports[6]).Post(item); }
        public void Post(T7 item) { ((Port<T7>)Ports[7]).Post(item); }
        public void Post(T8 item) { ((Port<T8>)Ports[8]).Post(item); }
        public void Post(T9 item) { ((Port<T9>)Ports[9]).Post(item); }
        public void Post(T10 item) { ((Port<T10>)Ports[10]).Post(item); }
        public void Post(T11 item) { ((Port<T11>)Ports[11]).Post(item); }
    }

    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8), typeof(T9), typeof(T10), typeof(T11), typeof(T12)) { }
        public void Post(T0 item) { ((Port<T0>)Ports[0]).Post(item); }
        public void Post(T1 item) { ((Port<T1>)Ports[1]).Post(item); }
        public void Post(T2 item) { ((Port<T2>)Ports[2]).Post(item); }
        public void Post(T3 item) { ((Port<T3>)Ports[3]).Post(item); }
        public void Post(T4 item) { ((Port<T4>)Ports[4]).Post(item); }
        public void Post(T5 item) { ((Port<T5>)Ports[5]).Post(item); }
        public void Post(T6 item) { ((Port<T6>)Ports[6]).Post(item); }
        public void Post(T7 item) { ((Port<T7>)Ports[7]).Post(item); }
        public void Post(T8 item) { ((Port<T8>)Ports[8]).Post(item); }
        public void Post(T9 item) { ((Port<T9>)Ports[9]).Post(item); }
        public void Post(T10 item) { ((Port<T10>)Ports[10]).Post(item); }
        public void Post(T11 item) { ((Port<T11>)Ports[11]).Post(item); }
        public void Post(T12 item) { ((Port<T12>)Ports[12]).Post(item); }
    }

    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8), typeof(T9), typeof(T10), typeof(T11), typeof(T12), typeof(T13)) { }
        public void Post(T0 item) { ((Port<T0>)Ports[0]).Post(item); }
        public void Post(T1 item) { ((Port<T1>)Ports[1]).Post(item); }
        public void Post(T2 item) { ((Port<T2>)Ports[2]).Post(item); }
        public void Post(T3 item) { ((Port<T3>)Ports[3]).Post(item); }
        public void Post(T4 item) { ((Port<T4>)Ports[4]).Post(item); }
        public void Post(T5 item) { ((Port<T5>)Ports[5]).Post(item); }
        public void Post(T6 item) { ((Port<T6>)Ports[6]).Post(item); }
        public void Post(T7 item) { ((Port<T7>)Ports[7]).Post(item); }
        public void Post(T8 item) { ((Port<T8>)Ports[8]).Post(item); }
        public void Post(T9 item) { ((Port<T9>)Ports[9]).Post(item); }
        public void Post(T10 item) { ((Port<T10>)Ports[10]).Post(item); }
        public void Post(T11 item) { ((Port<T11>)Ports[11]).Post(item); }
        public void Post(T12 item) { ((Port<T12>)Ports[12]).Post(item); }
        public void Post(T13 item) { ((Port<T13>)Ports[13]).Post(item); }
    }

    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8), typeof(T9), typeof(T10), typeof(T11), typeof(T12), typeof(T13), typeof(T14)) { }
        public void Post(T0 item) { ((Port<T0>)Ports[0]).Post(item); }
        public void Post(T1 item) { ((Port<T1>)Ports[1]).Post(item); }
        public void Post(T2 item) { ((Port<T2>)Ports[2]).Post(item); }
        public void Post(T3 item) { ((Port<T3>)Ports[3]).Post(item); }
        public void Post(T4 item) { ((Port<T4>)Ports[4]).Post(item); }
        public void Post(T5 item) { ((Port<T5>)Ports[5]).Post(item); }
        public void Post(T6 item) { ((Port<T6>)Ports[6]).Post(item); }
        public void Post(T7 item) { ((Port<T7>)Ports[7]).Post(item); }
        public void Post(T8 item) { ((Port<T8>)Ports[8]).Post(item); }
        public void Post(T9 item) { ((Port<T9>)Ports[9]).Post(item); }
        public void Post(T10 item) { ((Port<T10>)Ports[10]).Post(item); }
        public void Post(T11 item) { ((Port<T11>)Ports[11]).Post(item); }
        public void Post(T12 item) { ((Port<T12>)Ports[12]).Post(item); }
        public void Post(T13 item) { ((Port<T13>)Ports[13]).Post(item); }
        public void Post(T14 item) { ((Port<T14>)Ports[14]).Post(item); }
    }

    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8), typeof(T9), typeof(T10), typeof(T11), typeof(T12), typeof(T13), typeof(T14), typeof(T15)) { }
        public void Post(T0 item) { ((Port<T0>)Ports[0]).Post(item); }
        public void Post(T1 item) { ((Port<T1>)Ports[1]).Post(item); }
        public void Post(T2 item) { ((Port<T2>)Ports[2]).Post(item); }
        public void Post(T3 item) { ((Port<T3>)Ports[3]).Post(item); }
        public void Post(T4 item) { ((Port<T4>)Ports[4]).Post(item); }
        public void Post(T5 item) { ((Port<T5>)Ports[5]).Post(item); }
        public void Post(T6 item) { ((Port<T6>)Ports[6]).Post(item); }
        public void Post(T7 item) { ((Port<T7>)Ports[7]).Post(item); }
        public void Post(T8 item) { ((Port<T8>)Ports[8]).Post(item); }
        public void Post(T9 item) { ((Port<T9>)Ports[9]).Post(item); }
        public void Post(T10 item) { ((Port<T10>)Ports[10]).Post(item); }
        public void Post(T11 item) { ((Port<T11>)Ports[11]).Post(item); }
        public void Post(T12 item) { ((Port<T12>)Ports[12]).Post(item); }
        public void Post(T13 item) { ((Port<T13>)Ports[13]).Post(item); }
        public void Post(T14 item) { ((Port<T14>)Ports[14]).Post(item); }
        public void Post(T15 item) { ((Port<T15>)Ports[15]).Post(item); }
    }
}
