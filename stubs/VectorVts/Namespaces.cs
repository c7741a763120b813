// Stand-in for Vector's VTS API (Vector.Vts.*), which is not served: the IP2X download classes
// import its namespaces and use none of its types. Compiled into Reprogramming.
namespace Vector.Vts.Edf { }
namespace Vector.Vts.ApiWrapper { }
