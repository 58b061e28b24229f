/*
 * Converts eighteen NormeNo state and message types to and from their NormeNo.Proxy twins, so
 * objects can move between the service-side and proxy-side type sets. Each conversion method takes
 * an untyped object and casts it with as. It then builds a fresh object of the opposite type and
 * copies the fields across. Lists are rebuilt element by element, byte arrays are duplicated with
 * Buffer.BlockCopy, and nested VariableInstance values go through their own conversion pair.
 * Register hands every conversion method to TransformBase, keyed by the type each one accepts, and
 * the static constructor runs Register before the class is first used.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;

namespace Dss.Transforms.TransformNormeNo
{
    /// <summary>
    /// Holds no instance state: every member is static, and the AddProxyTransform and
    /// AddSourceTransform calls that Register makes come from this base class.
    /// </summary>
    public class Transforms
        : global::Microsoft.Dss.Core.Transforms.TransformBase
    {
        /// <summary>
        /// A static constructor runs once, just before the first access to any static member of the
        /// class, so calling any converter is enough to have all of them registered.
        /// </summary>
        static Transforms()
        {
            // Registering from here means it happens once per application domain, however many
            // callers touch the class. Register is public, though, so an extra direct call would
            // hand the same type keys to TransformBase again, and TransformBase decides what
            // happens then.
            Register();
        }


        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_InterfaceState_TO_NormeNo_InterfaceState(
            object transformFrom)
        {
        	// The target is created with its default constructor, so any field not assigned below
        	// keeps whatever value that constructor gives it.
        	NormeNo.InterfaceState transformTo = new NormeNo.InterfaceState();
            // The input must be a NormeNo.Proxy.InterfaceState. For any other type, or for null,
            // the as cast yields null, and the Size read on the next line then throws
            // NullReferenceException rather than a cast error.
            global::NormeNo.Proxy.InterfaceState transformFromTyped = transformFrom as global::NormeNo.Proxy.InterfaceState;
        	// Size is assigned as-is, not rebuilt, so if its type is a reference type both objects
        	// hold the same instance.
        	transformTo.Size = transformFromTyped.Size;
            // A null source list leaves the target's Variables as its constructor set it, while an
            // empty source list produces a new empty list, so the two cases can give different
            // results.
            if (transformFromTyped.Variables != null)
            {
                // A new list is built instead of reusing the source's list, so adding or removing
                // entries on one object later does not change the other's count.
                transformTo.Variables = new global::System.Collections.Generic.List<NormeNo.VariableInstance>();
                // Entries are walked in order, so index i of the target list always matches index
                // i of the source list.
                foreach (global::NormeNo.Proxy.VariableInstance item in transformFromTyped.Variables)
                {
                    // Null entries are kept as null rather than skipped, which preserves count and
                    // positions: a source [a, null, b] becomes a three-entry list with null in the
                    // middle. Each non-null entry goes through the VariableInstance converter, so
                    // it becomes a new object of the service-side type.
                    transformTo.Variables.Add(item == null ? null : (NormeNo.VariableInstance)Transform_NormeNo_Proxy_VariableInstance_TO_NormeNo_VariableInstance(item));
                }
            }
        	// XmlString and TimeStamp are assigned directly with no conversion step, so each must
        	// have the same type, or an implicitly convertible one, on both the proxy and the
        	// service side.
        	transformTo.XmlString = transformFromTyped.XmlString;
        	transformTo.TimeStamp = transformFromTyped.TimeStamp;
            // Returned as object to match the object-in, object-out shape that Register wraps in
            // the Transform delegate.
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_InterfaceState_TO_NormeNo_Proxy_InterfaceState(
            object transformFrom)
        {
        	// Mirror of the method above, from the service-side InterfaceState to the proxy type.
        	// It handles the fields the same way, so converting there and back gives the same
        	// field values.
        	global::NormeNo.Proxy.InterfaceState transformTo = new global::NormeNo.Proxy.InterfaceState();
            // Expects a NormeNo.InterfaceState. Anything else makes the cast null, and the Size
            // read on the next line throws NullReferenceException.
            NormeNo.InterfaceState transformFromTyped = transformFrom as NormeNo.InterfaceState;
        	transformTo.Size = transformFromTyped.Size;
            // When the source list is null, the proxy's Variables is not touched. An empty source
            // list still produces a fresh empty list.
            if (transformFromTyped.Variables != null)
            {
                transformTo.Variables = new global::System.Collections.Generic.List<global::NormeNo.Proxy.VariableInstance>();
                foreach (NormeNo.VariableInstance item in transformFromTyped.Variables)
                {
                    // Each element goes through the reverse VariableInstance converter, and null
                    // elements stay null in place, so n source entries always give n target
                    // entries.
                    transformTo.Variables.Add(item == null ? null : (global::NormeNo.Proxy.VariableInstance)Transform_NormeNo_VariableInstance_TO_NormeNo_Proxy_VariableInstance(item));
                }
            }
        	transformTo.XmlString = transformFromTyped.XmlString;
        	transformTo.TimeStamp = transformFromTyped.TimeStamp;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_QueryFrameRequest_TO_NormeNo_QueryFrameRequest(
            object transformFrom)
        {
        	// This request carries only Format and Size, so the conversion is two plain
        	// assignments with no checks beyond the input cast.
        	NormeNo.QueryFrameRequest transformTo = new NormeNo.QueryFrameRequest();
            // A wrong input type makes the cast result null, and the Format read below then throws
            // NullReferenceException.
            global::NormeNo.Proxy.QueryFrameRequest transformFromTyped = transformFrom as global::NormeNo.Proxy.QueryFrameRequest;
        	transformTo.Format = transformFromTyped.Format;
        	transformTo.Size = transformFromTyped.Size;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_QueryFrameRequest_TO_NormeNo_Proxy_QueryFrameRequest(
            object transformFrom)
        {
        	// Reverse direction with the same two fields. Keeping the same field list in both
        	// methods lets a request pass from proxy to service and back with its values
        	// unchanged.
        	global::NormeNo.Proxy.QueryFrameRequest transformTo = new global::NormeNo.Proxy.QueryFrameRequest();
            NormeNo.QueryFrameRequest transformFromTyped = transformFrom as NormeNo.QueryFrameRequest;
        	transformTo.Format = transformFromTyped.Format;
        	transformTo.Size = transformFromTyped.Size;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_QueryFrameResponse_TO_NormeNo_QueryFrameResponse(
            object transformFrom)
        {
        	// Format, Size and TimeStamp are assigned directly, while the Frame buffer gets its
        	// own copy below.
        	NormeNo.QueryFrameResponse transformTo = new NormeNo.QueryFrameResponse();
            global::NormeNo.Proxy.QueryFrameResponse transformFromTyped = transformFrom as global::NormeNo.Proxy.QueryFrameResponse;
        	transformTo.Format = transformFromTyped.Format;
        	transformTo.Size = transformFromTyped.Size;
            // The buffer is copied only when it is present. A null Frame leaves the target's Frame
            // at its constructor default and allocates nothing.
            if (transformFromTyped.Frame != null)
            {
                // GetLength(0) on a one-dimensional array equals its Length, so the new array has
                // exactly as many bytes as the source. A 12-byte frame gives a 12-byte target, and
                // an empty frame gives a zero-length array rather than null.
                transformTo.Frame = new byte[transformFromTyped.Frame.GetLength(0)];
                // BlockCopy counts bytes, which for a byte array equals the element count, so
                // every byte from offset 0 is copied. After this each object owns its own buffer,
                // and writing into one frame does not change the other.
                global::System.Buffer.BlockCopy(transformFromTyped.Frame, 0, transformTo.Frame, 0, transformFromTyped.Frame.GetLength(0));
            }
        	transformTo.TimeStamp = transformFromTyped.TimeStamp;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_QueryFrameResponse_TO_NormeNo_Proxy_QueryFrameResponse(
            object transformFrom)
        {
        	global::NormeNo.Proxy.QueryFrameResponse transformTo = new global::NormeNo.Proxy.QueryFrameResponse();
            NormeNo.QueryFrameResponse transformFromTyped = transformFrom as NormeNo.QueryFrameResponse;
        	transformTo.Format = transformFromTyped.Format;
        	transformTo.Size = transformFromTyped.Size;
            // Same copy as in the proxy-to-service direction, so a converted response never shares
            // a non-null Frame buffer with its source.
            if (transformFromTyped.Frame != null)
            {
                transformTo.Frame = new byte[transformFromTyped.Frame.GetLength(0)];
                // The copy length comes from the source array, the same value used to size the
                // target on the previous line, so the BlockCopy bounds always fit.
                global::System.Buffer.BlockCopy(transformFromTyped.Frame, 0, transformTo.Frame, 0, transformFromTyped.Frame.GetLength(0));
            }
        	transformTo.TimeStamp = transformFromTyped.TimeStamp;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_QueryVariableRequest_TO_NormeNo_QueryVariableRequest(
            object transformFrom)
        {
        	NormeNo.QueryVariableRequest transformTo = new NormeNo.QueryVariableRequest();
            global::NormeNo.Proxy.QueryVariableRequest transformFromTyped = transformFrom as global::NormeNo.Proxy.QueryVariableRequest;
        	// Name is the only field copied, and it is assigned directly, so its type must match
        	// on both sides.
        	transformTo.Name = transformFromTyped.Name;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_QueryVariableRequest_TO_NormeNo_Proxy_QueryVariableRequest(
            object transformFrom)
        {
        	global::NormeNo.Proxy.QueryVariableRequest transformTo = new global::NormeNo.Proxy.QueryVariableRequest();
            // Expects a NormeNo.QueryVariableRequest. Any other input makes the Name read throw
            // NullReferenceException.
            NormeNo.QueryVariableRequest transformFromTyped = transformFrom as NormeNo.QueryVariableRequest;
        	transformTo.Name = transformFromTyped.Name;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_QueryVariableResponse_TO_NormeNo_QueryVariableResponse(
            object transformFrom)
        {
        	NormeNo.QueryVariableResponse transformTo = new NormeNo.QueryVariableResponse();
            global::NormeNo.Proxy.QueryVariableResponse transformFromTyped = transformFrom as global::NormeNo.Proxy.QueryVariableResponse;
        	// This response holds Name and Value as its own fields rather than inside a
        	// VariableInstance, so they are assigned directly without calling the VariableInstance
        	// converter.
        	transformTo.Name = transformFromTyped.Name;
        	transformTo.Value = transformFromTyped.Value;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_QueryVariableResponse_TO_NormeNo_Proxy_QueryVariableResponse(
            object transformFrom)
        {
        	global::NormeNo.Proxy.QueryVariableResponse transformTo = new global::NormeNo.Proxy.QueryVariableResponse();
            NormeNo.QueryVariableResponse transformFromTyped = transformFrom as NormeNo.QueryVariableResponse;
        	// The same two direct assignments, in the service-to-proxy direction.
        	transformTo.Name = transformFromTyped.Name;
        	transformTo.Value = transformFromTyped.Value;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_QueryVariablesRequest_TO_NormeNo_QueryVariablesRequest(
            object transformFrom)
        {
        	NormeNo.QueryVariablesRequest transformTo = new NormeNo.QueryVariablesRequest();
            global::NormeNo.Proxy.QueryVariablesRequest transformFromTyped = transformFrom as global::NormeNo.Proxy.QueryVariablesRequest;
            // _names is handled as a plain field. A null list leaves the target's _names as its
            // constructor set it, while an empty list becomes a new empty list.
            if (transformFromTyped._names != null)
            {
                // A new List<string> is created so the two requests do not share one list object.
                // A later Add or Remove on either one leaves the other unchanged.
                transformTo._names = new global::System.Collections.Generic.List<string>();
                foreach (string item in transformFromTyped._names)
                {
                    // Each string reference is added as-is and null entries are kept, so ["a",
                    // null] becomes a two-entry list with the same values in the same order. .NET
                    // strings are immutable, so sharing the references does not let one side
                    // change the other's text.
                    transformTo._names.Add(item);
                }
            }
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_QueryVariablesRequest_TO_NormeNo_Proxy_QueryVariablesRequest(
            object transformFrom)
        {
        	global::NormeNo.Proxy.QueryVariablesRequest transformTo = new global::NormeNo.Proxy.QueryVariablesRequest();
            NormeNo.QueryVariablesRequest transformFromTyped = transformFrom as NormeNo.QueryVariablesRequest;
            // Same rule in the service-to-proxy direction: a null list stays unassigned, an empty
            // list becomes a new empty list, and entries keep their order.
            if (transformFromTyped._names != null)
            {
                transformTo._names = new global::System.Collections.Generic.List<string>();
                foreach (string item in transformFromTyped._names)
                {
                    transformTo._names.Add(item);
                }
            }
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_QueryVariablesResponse_TO_NormeNo_QueryVariablesResponse(
            object transformFrom)
        {
        	NormeNo.QueryVariablesResponse transformTo = new NormeNo.QueryVariablesResponse();
            global::NormeNo.Proxy.QueryVariablesResponse transformFromTyped = transformFrom as global::NormeNo.Proxy.QueryVariablesResponse;
            // _values follows the same null-versus-empty rule as _names in the request conversion:
            // only a non-null source list causes a new list to be made.
            if (transformFromTyped._values != null)
            {
                transformTo._values = new global::System.Collections.Generic.List<string>();
                foreach (string item in transformFromTyped._values)
                {
                    // Entries are appended in source order, so the i-th value in the result is the
                    // i-th value of the source, and a list of three values yields three entries.
                    transformTo._values.Add(item);
                }
            }
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_QueryVariablesResponse_TO_NormeNo_Proxy_QueryVariablesResponse(
            object transformFrom)
        {
        	global::NormeNo.Proxy.QueryVariablesResponse transformTo = new global::NormeNo.Proxy.QueryVariablesResponse();
            NormeNo.QueryVariablesResponse transformFromTyped = transformFrom as NormeNo.QueryVariablesResponse;
            // Mirror of the step above, from the service type to the proxy type.
            if (transformFromTyped._values != null)
            {
                transformTo._values = new global::System.Collections.Generic.List<string>();
                foreach (string item in transformFromTyped._values)
                {
                    transformTo._values.Add(item);
                }
            }
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_UpdateFrameRequest_TO_NormeNo_UpdateFrameRequest(
            object transformFrom)
        {
        	NormeNo.UpdateFrameRequest transformTo = new NormeNo.UpdateFrameRequest();
            global::NormeNo.Proxy.UpdateFrameRequest transformFromTyped = transformFrom as global::NormeNo.Proxy.UpdateFrameRequest;
        	// TimeStamp is the only field carried across, so every other member of the result
        	// keeps its constructor default.
        	transformTo.TimeStamp = transformFromTyped.TimeStamp;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_UpdateFrameRequest_TO_NormeNo_Proxy_UpdateFrameRequest(
            object transformFrom)
        {
        	global::NormeNo.Proxy.UpdateFrameRequest transformTo = new global::NormeNo.Proxy.UpdateFrameRequest();
            NormeNo.UpdateFrameRequest transformFromTyped = transformFrom as NormeNo.UpdateFrameRequest;
        	// The reverse direction copies the same single field.
        	transformTo.TimeStamp = transformFromTyped.TimeStamp;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_SetFrameRequest_TO_NormeNo_SetFrameRequest(
            object transformFrom)
        {
        	NormeNo.SetFrameRequest transformTo = new NormeNo.SetFrameRequest();
            global::NormeNo.Proxy.SetFrameRequest transformFromTyped = transformFrom as global::NormeNo.Proxy.SetFrameRequest;
        	transformTo.Format = transformFromTyped.Format;
        	transformTo.Size = transformFromTyped.Size;
            // pixels gets its own copy, like Frame in the frame responses. A null field skips
            // allocation; otherwise a same-length array is filled from offset 0.
            if (transformFromTyped.pixels != null)
            {
                transformTo.pixels = new byte[transformFromTyped.pixels.GetLength(0)];
                // For example, a 6-byte source pixels array leads to a new 6-byte array and a
                // 6-byte BlockCopy, so the request passed on does not share the caller's buffer.
                global::System.Buffer.BlockCopy(transformFromTyped.pixels, 0, transformTo.pixels, 0, transformFromTyped.pixels.GetLength(0));
            }
        	transformTo.TimeStamp = transformFromTyped.TimeStamp;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_SetFrameRequest_TO_NormeNo_Proxy_SetFrameRequest(
            object transformFrom)
        {
        	global::NormeNo.Proxy.SetFrameRequest transformTo = new global::NormeNo.Proxy.SetFrameRequest();
            NormeNo.SetFrameRequest transformFromTyped = transformFrom as NormeNo.SetFrameRequest;
        	transformTo.Format = transformFromTyped.Format;
        	transformTo.Size = transformFromTyped.Size;
            // Same byte-for-byte copy in the service-to-proxy direction, and a null pixels field
            // is left unassigned on the proxy object.
            if (transformFromTyped.pixels != null)
            {
                transformTo.pixels = new byte[transformFromTyped.pixels.GetLength(0)];
                global::System.Buffer.BlockCopy(transformFromTyped.pixels, 0, transformTo.pixels, 0, transformFromTyped.pixels.GetLength(0));
            }
        	transformTo.TimeStamp = transformFromTyped.TimeStamp;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_SetVariableRequest_TO_NormeNo_SetVariableRequest(
            object transformFrom)
        {
        	NormeNo.SetVariableRequest transformTo = new NormeNo.SetVariableRequest();
            global::NormeNo.Proxy.SetVariableRequest transformFromTyped = transformFrom as global::NormeNo.Proxy.SetVariableRequest;
            // The nested Variable goes through the VariableInstance converter rather than being
            // assigned, because the two sides use different VariableInstance types. A null
            // Variable yields null without calling the converter.
            transformTo.Variable = transformFromTyped.Variable == null ? null : (NormeNo.VariableInstance)Transform_NormeNo_Proxy_VariableInstance_TO_NormeNo_VariableInstance(transformFromTyped.Variable);
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_SetVariableRequest_TO_NormeNo_Proxy_SetVariableRequest(
            object transformFrom)
        {
        	global::NormeNo.Proxy.SetVariableRequest transformTo = new global::NormeNo.Proxy.SetVariableRequest();
            NormeNo.SetVariableRequest transformFromTyped = transformFrom as NormeNo.SetVariableRequest;
            // The reverse uses the service-to-proxy VariableInstance converter, so the result
            // holds a new proxy object, not the source's instance.
            transformTo.Variable = transformFromTyped.Variable == null ? null : (global::NormeNo.Proxy.VariableInstance)Transform_NormeNo_VariableInstance_TO_NormeNo_Proxy_VariableInstance(transformFromTyped.Variable);
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_LoadProgramRequest_TO_NormeNo_LoadProgramRequest(
            object transformFrom)
        {
        	NormeNo.LoadProgramRequest transformTo = new NormeNo.LoadProgramRequest();
            global::NormeNo.Proxy.LoadProgramRequest transformFromTyped = transformFrom as global::NormeNo.Proxy.LoadProgramRequest;
        	// Filename is assigned directly. Nothing here opens, checks or reads the file, so the
        	// value passes through unchanged.
        	transformTo.Filename = transformFromTyped.Filename;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_LoadProgramRequest_TO_NormeNo_Proxy_LoadProgramRequest(
            object transformFrom)
        {
        	global::NormeNo.Proxy.LoadProgramRequest transformTo = new global::NormeNo.Proxy.LoadProgramRequest();
            NormeNo.LoadProgramRequest transformFromTyped = transformFrom as NormeNo.LoadProgramRequest;
        	transformTo.Filename = transformFromTyped.Filename;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_LoadProgramResponse_TO_NormeNo_LoadProgramResponse(
            object transformFrom)
        {
        	NormeNo.LoadProgramResponse transformTo = new NormeNo.LoadProgramResponse();
            global::NormeNo.Proxy.LoadProgramResponse transformFromTyped = transformFrom as global::NormeNo.Proxy.LoadProgramResponse;
        	// Error is copied by assignment, so whatever value the source holds reaches the other
        	// side unchanged.
        	transformTo.Error = transformFromTyped.Error;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_LoadProgramResponse_TO_NormeNo_Proxy_LoadProgramResponse(
            object transformFrom)
        {
        	global::NormeNo.Proxy.LoadProgramResponse transformTo = new global::NormeNo.Proxy.LoadProgramResponse();
            NormeNo.LoadProgramResponse transformFromTyped = transformFrom as NormeNo.LoadProgramResponse;
        	transformTo.Error = transformFromTyped.Error;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_ExecuteProgramRequest_TO_NormeNo_ExecuteProgramRequest(
            object transformFrom)
        {
        	NormeNo.ExecuteProgramRequest transformTo = new NormeNo.ExecuteProgramRequest();
            global::NormeNo.Proxy.ExecuteProgramRequest transformFromTyped = transformFrom as global::NormeNo.Proxy.ExecuteProgramRequest;
        	// Source is assigned as-is; the converter neither parses nor runs it.
        	transformTo.Source = transformFromTyped.Source;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_ExecuteProgramRequest_TO_NormeNo_Proxy_ExecuteProgramRequest(
            object transformFrom)
        {
        	global::NormeNo.Proxy.ExecuteProgramRequest transformTo = new global::NormeNo.Proxy.ExecuteProgramRequest();
            NormeNo.ExecuteProgramRequest transformFromTyped = transformFrom as NormeNo.ExecuteProgramRequest;
        	transformTo.Source = transformFromTyped.Source;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_ExecuteProgramResponse_TO_NormeNo_ExecuteProgramResponse(
            object transformFrom)
        {
        	NormeNo.ExecuteProgramResponse transformTo = new NormeNo.ExecuteProgramResponse();
            global::NormeNo.Proxy.ExecuteProgramResponse transformFromTyped = transformFrom as global::NormeNo.Proxy.ExecuteProgramResponse;
        	// Only Error is carried across, so the result has no other field set here.
        	transformTo.Error = transformFromTyped.Error;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_ExecuteProgramResponse_TO_NormeNo_Proxy_ExecuteProgramResponse(
            object transformFrom)
        {
        	global::NormeNo.Proxy.ExecuteProgramResponse transformTo = new global::NormeNo.Proxy.ExecuteProgramResponse();
            NormeNo.ExecuteProgramResponse transformFromTyped = transformFrom as NormeNo.ExecuteProgramResponse;
        	transformTo.Error = transformFromTyped.Error;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_SetCaptureRequest_TO_NormeNo_SetCaptureRequest(
            object transformFrom)
        {
        	NormeNo.SetCaptureRequest transformTo = new NormeNo.SetCaptureRequest();
            global::NormeNo.Proxy.SetCaptureRequest transformFromTyped = transformFrom as global::NormeNo.Proxy.SetCaptureRequest;
        	// captureVariable and captureImage are the only fields copied, both by direct
        	// assignment, just as in the SetCaptureResponse conversion further down.
        	transformTo.captureVariable = transformFromTyped.captureVariable;
        	transformTo.captureImage = transformFromTyped.captureImage;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_SetCaptureRequest_TO_NormeNo_Proxy_SetCaptureRequest(
            object transformFrom)
        {
        	global::NormeNo.Proxy.SetCaptureRequest transformTo = new global::NormeNo.Proxy.SetCaptureRequest();
            NormeNo.SetCaptureRequest transformFromTyped = transformFrom as NormeNo.SetCaptureRequest;
        	transformTo.captureVariable = transformFromTyped.captureVariable;
        	transformTo.captureImage = transformFromTyped.captureImage;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_VariableInstance_TO_NormeNo_VariableInstance(
            object transformFrom)
        {
        	// The InterfaceState and SetVariableRequest conversions also call this converter for
        	// each nested variable, so a change to the fields copied here changes their results
        	// too.
        	NormeNo.VariableInstance transformTo = new NormeNo.VariableInstance();
            // The callers in this class pass only non-null items. Even so, an argument that is not
            // a proxy VariableInstance makes the cast null, and the Name read then throws
            // NullReferenceException.
            global::NormeNo.Proxy.VariableInstance transformFromTyped = transformFrom as global::NormeNo.Proxy.VariableInstance;
        	// Name and Value are assigned as-is, and no new objects are made for them.
        	transformTo.Name = transformFromTyped.Name;
        	transformTo.Value = transformFromTyped.Value;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_VariableInstance_TO_NormeNo_Proxy_VariableInstance(
            object transformFrom)
        {
        	// The service-to-proxy InterfaceState and SetVariableRequest methods call this reverse
        	// converter for their nested variables.
        	global::NormeNo.Proxy.VariableInstance transformTo = new global::NormeNo.Proxy.VariableInstance();
            NormeNo.VariableInstance transformFromTyped = transformFrom as NormeNo.VariableInstance;
        	transformTo.Name = transformFromTyped.Name;
        	transformTo.Value = transformFromTyped.Value;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_SetFrameResponse_TO_NormeNo_SetFrameResponse(
            object transformFrom)
        {
        	NormeNo.SetFrameResponse transformTo = new NormeNo.SetFrameResponse();
            global::NormeNo.Proxy.SetFrameResponse transformFromTyped = transformFrom as global::NormeNo.Proxy.SetFrameResponse;
        	// Same shape as QueryFrameResponse: Format, Size and TimeStamp by assignment, and
        	// Frame given its own copy.
        	transformTo.Format = transformFromTyped.Format;
        	transformTo.Size = transformFromTyped.Size;
            if (transformFromTyped.Frame != null)
            {
                // A non-null Frame of, say, 4 bytes gives a new 4-byte array, which the next line
                // fills; a null Frame allocates nothing.
                transformTo.Frame = new byte[transformFromTyped.Frame.GetLength(0)];
                global::System.Buffer.BlockCopy(transformFromTyped.Frame, 0, transformTo.Frame, 0, transformFromTyped.Frame.GetLength(0));
            }
        	transformTo.TimeStamp = transformFromTyped.TimeStamp;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_SetFrameResponse_TO_NormeNo_Proxy_SetFrameResponse(
            object transformFrom)
        {
        	global::NormeNo.Proxy.SetFrameResponse transformTo = new global::NormeNo.Proxy.SetFrameResponse();
            NormeNo.SetFrameResponse transformFromTyped = transformFrom as NormeNo.SetFrameResponse;
        	transformTo.Format = transformFromTyped.Format;
        	transformTo.Size = transformFromTyped.Size;
            // Frame gets its own copy in the service-to-proxy direction too, so the proxy response
            // does not share the service's array.
            if (transformFromTyped.Frame != null)
            {
                transformTo.Frame = new byte[transformFromTyped.Frame.GetLength(0)];
                global::System.Buffer.BlockCopy(transformFromTyped.Frame, 0, transformTo.Frame, 0, transformFromTyped.Frame.GetLength(0));
            }
        	transformTo.TimeStamp = transformFromTyped.TimeStamp;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_Proxy_SetCaptureResponse_TO_NormeNo_SetCaptureResponse(
            object transformFrom)
        {
        	NormeNo.SetCaptureResponse transformTo = new NormeNo.SetCaptureResponse();
            global::NormeNo.Proxy.SetCaptureResponse transformFromTyped = transformFrom as global::NormeNo.Proxy.SetCaptureResponse;
        	// SetCaptureResponse carries the same two fields as SetCaptureRequest, assigned
        	// directly in both directions.
        	transformTo.captureVariable = transformFromTyped.captureVariable;
        	transformTo.captureImage = transformFromTyped.captureImage;
            return transformTo;        
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public static object Transform_NormeNo_SetCaptureResponse_TO_NormeNo_Proxy_SetCaptureResponse(
            object transformFrom)
        {
        	global::NormeNo.Proxy.SetCaptureResponse transformTo = new global::NormeNo.Proxy.SetCaptureResponse();
            NormeNo.SetCaptureResponse transformFromTyped = transformFrom as NormeNo.SetCaptureResponse;
        	transformTo.captureVariable = transformFromTyped.captureVariable;
        	transformTo.captureImage = transformFromTyped.captureImage;
            return transformTo;        
        }


        
        /// <summary>
        /// transform registration
        /// </summary>
        public static void Register()
        {
            // Each proxy type is registered with AddProxyTransform, pointing at its
            // proxy-to-service converter. The matching service type is registered with
            // AddSourceTransform, pointing at the reverse converter. The key is the type the
            // converter accepts, so each key and its converter must agree, or the as cast inside
            // the converter yields null.
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.InterfaceState),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_InterfaceState_TO_NormeNo_InterfaceState));
            // Each AddSourceTransform call follows its AddProxyTransform partner, giving eighteen
            // pairs and thirty-six registrations in all, one for each conversion method in the
            // class.
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.InterfaceState),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_InterfaceState_TO_NormeNo_Proxy_InterfaceState));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.QueryFrameRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_QueryFrameRequest_TO_NormeNo_QueryFrameRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.QueryFrameRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_QueryFrameRequest_TO_NormeNo_Proxy_QueryFrameRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.QueryFrameResponse),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_QueryFrameResponse_TO_NormeNo_QueryFrameResponse));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.QueryFrameResponse),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_QueryFrameResponse_TO_NormeNo_Proxy_QueryFrameResponse));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.QueryVariableRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_QueryVariableRequest_TO_NormeNo_QueryVariableRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.QueryVariableRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_QueryVariableRequest_TO_NormeNo_Proxy_QueryVariableRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.QueryVariableResponse),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_QueryVariableResponse_TO_NormeNo_QueryVariableResponse));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.QueryVariableResponse),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_QueryVariableResponse_TO_NormeNo_Proxy_QueryVariableResponse));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.QueryVariablesRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_QueryVariablesRequest_TO_NormeNo_QueryVariablesRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.QueryVariablesRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_QueryVariablesRequest_TO_NormeNo_Proxy_QueryVariablesRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.QueryVariablesResponse),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_QueryVariablesResponse_TO_NormeNo_QueryVariablesResponse));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.QueryVariablesResponse),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_QueryVariablesResponse_TO_NormeNo_Proxy_QueryVariablesResponse));
            // UpdateFrameRequest has no response type in this list; only the request pair is
            // registered.
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.UpdateFrameRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_UpdateFrameRequest_TO_NormeNo_UpdateFrameRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.UpdateFrameRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_UpdateFrameRequest_TO_NormeNo_Proxy_UpdateFrameRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.SetFrameRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_SetFrameRequest_TO_NormeNo_SetFrameRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.SetFrameRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_SetFrameRequest_TO_NormeNo_Proxy_SetFrameRequest));
            // The SetVariableRequest converters call the VariableInstance converters as static
            // methods, not through these registrations, so where VariableInstance appears in this
            // list does not affect them.
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.SetVariableRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_SetVariableRequest_TO_NormeNo_SetVariableRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.SetVariableRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_SetVariableRequest_TO_NormeNo_Proxy_SetVariableRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.LoadProgramRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_LoadProgramRequest_TO_NormeNo_LoadProgramRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.LoadProgramRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_LoadProgramRequest_TO_NormeNo_Proxy_LoadProgramRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.LoadProgramResponse),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_LoadProgramResponse_TO_NormeNo_LoadProgramResponse));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.LoadProgramResponse),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_LoadProgramResponse_TO_NormeNo_Proxy_LoadProgramResponse));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.ExecuteProgramRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_ExecuteProgramRequest_TO_NormeNo_ExecuteProgramRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.ExecuteProgramRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_ExecuteProgramRequest_TO_NormeNo_Proxy_ExecuteProgramRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.ExecuteProgramResponse),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_ExecuteProgramResponse_TO_NormeNo_ExecuteProgramResponse));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.ExecuteProgramResponse),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_ExecuteProgramResponse_TO_NormeNo_Proxy_ExecuteProgramResponse));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.SetCaptureRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_SetCaptureRequest_TO_NormeNo_SetCaptureRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.SetCaptureRequest),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_SetCaptureRequest_TO_NormeNo_Proxy_SetCaptureRequest));
            // VariableInstance also gets its own entries keyed by its type, besides the direct
            // calls from the InterfaceState and SetVariableRequest converters.
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.VariableInstance),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_VariableInstance_TO_NormeNo_VariableInstance));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.VariableInstance),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_VariableInstance_TO_NormeNo_Proxy_VariableInstance));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.SetFrameResponse),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_SetFrameResponse_TO_NormeNo_SetFrameResponse));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.SetFrameResponse),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_SetFrameResponse_TO_NormeNo_Proxy_SetFrameResponse));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(
                typeof(global::NormeNo.Proxy.SetCaptureResponse),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_Proxy_SetCaptureResponse_TO_NormeNo_SetCaptureResponse));
            // A new message type needs a converter pair above and both registration calls here. A
            // type left out of this list has no converter registered by this class.
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(
                typeof(global::NormeNo.SetCaptureResponse),
                new global::Microsoft.Dss.Core.Attributes.Transform(Transform_NormeNo_SetCaptureResponse_TO_NormeNo_Proxy_SetCaptureResponse));
        }
    }
}
