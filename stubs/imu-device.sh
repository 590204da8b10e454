#!/bin/bash
# Stand-in for the IMU device: no device is here, so this writes its lines ("x y z" readings)
# about 100 a second to the pseudo-terminal /tmp/ttyIMU: FILE's lines over and over, or,
# without FILE, a slow motion, a sine of a different period on each axis.
if [ -n "$1" ]; then
  while :; do cat "$1"; done
else
  awk 'BEGIN { for (t = 0; ; t++) printf "%.2f %.2f %.2f\n", 100*sin(t/50), 100*sin(t/80), 100*sin(t/130) }'
fi | while IFS= read -r line; do echo "$line"; sleep 0.01; done | socat -u - pty,raw,echo=0,link=/tmp/ttyIMU
